/*
 * Marks a placed shape as a square; its data comes from ShapeViewModelBase.
 */
namespace kShapes.ViewModels
{
    public class SquareViewModel : ShapeViewModelBase
    {
    }
}
