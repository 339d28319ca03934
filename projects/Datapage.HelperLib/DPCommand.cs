using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Define DP Command
    /// </summary>
    public class DPCommand
    {
        #region properties

        /// <summary>
        /// Caption
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// "-", DPCommand.Separator
        /// </summary>
        public static DPCommand Separator = new DPCommand() { Caption = "-" };

        /// <summary>
        /// "icon URL"
        /// </summary>
        public string IconURL { get; set; }

        /// <summary>
        /// O: checked / X: unchekcd
        /// </summary>
        public bool IsChecked { get; set; }

        /// <summary>
        /// O: disabled / X: enabled
        /// </summary>
        public bool IsDisabled { get; set; }

        public RoutedEventHandler Click { get; set; }

        /// <summary>
        /// Command, CommandParameter and CommandTarget are set together when the entry runs a
        /// routed command rather than a Click handler.
        /// </summary>
        public RoutedCommand Command { get; set; }

        public object CommandParameter { get; set; }

        public IInputElement CommandTarget { get; set; }

        /// <summary>
        /// Stays null until assigned, so callers must check it before iterating.
        /// </summary>
        public List<DPCommand> SubCommands { get; set; }
        #endregion
    }
}
