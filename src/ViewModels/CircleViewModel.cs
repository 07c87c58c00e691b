/*
 * Marks a placed shape as a circle; its data comes from ShapeViewModelBase.
 */
namespace kShapes.ViewModels
{
    public class CircleViewModel : ShapeViewModelBase
    {
    }
}
