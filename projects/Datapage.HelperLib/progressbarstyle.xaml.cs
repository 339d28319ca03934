/*
 * A ResourceDictionary subclass whose constructor adds nothing beyond the base constructor.
 */
using System.Windows;

public class ProgressBarStyle : ResourceDictionary
{
    public ProgressBarStyle()
    {
    }
}
