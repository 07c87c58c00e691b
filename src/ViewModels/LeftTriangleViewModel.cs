/*
 * Marks a placed shape as a left triangle; its data comes from the base.
 */
namespace kShapes.ViewModels
{
    public class LeftTriangleViewModel : ShapeViewModelBase
    {
    }
}
