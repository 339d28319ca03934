/*
 * Shared declarations for the chart handlers: a two-argument double transform, and a function over
 * transaction data that returns extra results through two ref parameters. Also holds the TType,
 * SPCLineType and CHI enums; each CHI member carries the number in its name as its value.
 */
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows;
using DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public delegate double XForm(double p1, double p2);
    
    /// <summary>
    /// Function declarations
    /// </summary>
    public delegate double ZIfunc(List<Transaction_Data> sort, double p1, ref double p2, ref double p3, double p4);

    /// <summary>
    /// Constants declarations
    /// </summary>
    public enum TType
    {
        T_A,
        T_A2,
        T_A3,
        T_c4,
        T_B3,
        T_B4,
        T_B5,
        T_B6,
        T_d2,
        T_d3,
        T_D1,
        T_D2,
        T_D3,
        T_D4,
        T_AT2
    }

    public enum SPCLineType
    {
        None,
        Nominal,
        Spec,
        Ctrl,
        Data,
        Sigma,
        Center,
    }

    public enum CHI
    {
        CHI_05 = 5,
        CHI_25 = 25,
        CHI_95 = 95
    }
}
