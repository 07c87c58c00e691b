/*
 * Marks a placed shape as a triangle; its data comes from ShapeViewModelBase.
 */
namespace kShapes.ViewModels
{
    public class TriangleViewModel : ShapeViewModelBase
    {
    }
}
