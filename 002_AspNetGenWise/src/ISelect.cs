using System;

/// <summary>
/// A control the user selects an object with. SelectedObjectChanged is raised with the selected
/// object as sender (null when the selection is cleared).
/// </summary>
public interface ISelect
{
    object SelectedObject { get; }

    event EventHandler SelectedObjectChanged;
}
