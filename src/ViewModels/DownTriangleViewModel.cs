/*
 * Marks a placed shape as a down triangle; its data comes from the base.
 */
namespace kShapes.ViewModels
{
    public class DownTriangleViewModel : ShapeViewModelBase
    {
    }
}
