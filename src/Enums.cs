/*
 * Named steps for the sort windows' step machines. A window keeps one value as its next action and
 * switches on it each iteration, as SelectionSortWindow does with SelectionSortAction; the
 * remaining enums name sides and tree-walk outcomes.
 */
namespace Sorting_Visualizer
{
    /// <summary>
    /// Colour paints the markers, CompareAndMove scans one label per step, and Swap places the
    /// minimum found.
    /// </summary>
    enum SelectionSortAction
    {
        Colour,
        CompareAndMove,
        Swap
    }

    enum BubbleSortAction
    {
        Colour,
        Swap
    }

    enum BogosortAction
    {
        Compare,
        NotSorted,
        ChangeTimer,
        ChooseTwo,
        Swap
    }

    enum InsertionSortAction
    {
        Colour,
        Move,
        Rise,
        Shift,
        Place
    }

    enum Side
    {
        Left,
        Right
    }

    enum MergeSide
    {
        Left,
        Right
    }

    enum PanicSortAction
    {
        Compare,
        NotSorted,
        Pause,
        ChoosePivot,
        Swap
    }

    enum QuicksortAction
    {
        ChoosePivot,
        ComparePivot,
        MoveDown,
        Select,
        MoveUp
    }

    enum MergeSortAction
    {
        ChooseMove,
        MoveDown,
        Select,
        MoveUp
    }

    enum MergeTreeUtilResult
    {
        KeepGoing,
        Done,
        NoMoreOptions
    }

    enum TreeUtilResult
    {
        KeepGoing,
        Done,
        NoMoreOptions
    }
}
