/*
 * Marks a placed shape as a right triangle; its data comes from the base.
 */
namespace kShapes.ViewModels
{
    public class RightTriangleViewModel : ShapeViewModelBase
    {
    }
}
