/*
 * Plain data classes that describe an Excel job: a template file, an output file and a list of
 * commands. Each command targets a sheet number and a set of cells with content tagged by an
 * EnumExcelContent value. Nothing here runs the job.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class ExcelMacroObj
    {
        public String TemplateFullFileName { get; set; }
        public String OutputFullFileName { get; set; }
        /// <summary>
        /// Starts as an empty list, so Commands is non-null unless a caller assigns null through
        /// the setter.
        /// </summary>
        List<MacroCommand> commands = new List<MacroCommand>();

        public List<MacroCommand> Commands
        {
            get { return commands; }
            set { commands = value; }
        }
    }

    public class MacroCommand
    {
        List<MacroCell> macroCells = new List<MacroCell>();
        public int SheetNo { get; set; }
        public List<MacroCell> MacroCells
        {
            get { return macroCells; }
            set { macroCells = value; }
        }
        public EnumExcelContent ContentType { get; set; }
        /// <summary>
        /// Content is untyped, and the code here does not tie it to ContentType in any way.
        /// </summary>
        public object Content { get; set; }
    }

    public class MacroCell
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
    }
}
