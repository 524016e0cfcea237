/*
 * A selectable print variable that can hold nested child variables. New instances start enabled
 * and checked, with an empty child array. ToString shows the first non-null of Description, Name
 * and Id, followed by the checked state.
 */
namespace Talrovel.Common.Printing.Contracts;

public class PrintVariable
{
    public PrintVariable()
    {
        IsEnabled = true;
        IsChecked = true;
        ChildVariables = new PrintVariable[0];
    }

    public PrintVariable[] ChildVariables { get; set; }

    public string Description { get; set; }

    public string Id { get; set; }

    public bool IsChecked { get; set; }

    public bool IsEnabled { get; set; }

    public string Name { get; set; }

    public override string ToString()
    {
        return string.Format("{0}: {1}", Description ?? Name ?? Id, IsChecked);
    }
}
