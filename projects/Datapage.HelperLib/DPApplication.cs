using System;
using System.IO;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Resources;
using System.Printing;
using System.Diagnostics;
using System.Security.Principal;
using Bitmap = System.Drawing.Bitmap;
using System.Runtime.InteropServices;
using System.Net;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using System.Text;
using System.Threading;
using System.Media;
using Microsoft.Win32;

using Net.DalbeTor.Datapage.Resources.Lib;
using Net.DalbeTor.SOLLETIX.Datapage;
using Net.DalbeTor.SOLLETIX.Datapage.CoreviewConverter;
using Net.DalbeTor.SOLLETIX.Datapage.DataModel;
using Net.DalbeTor.SOLLETIX.Datapage.Models.Lib;
using Net.DalbeTor.SOLLETIX.Datapage.CadModel;
using DPPStrings.Properties;
using System.Text.RegularExpressions;

using FD = Net.DalbeTor.SOLLETIX.Datapage.Models.Lib.FieldDefineType;
using VCD = Net.DalbeTor.SOLLETIX.Datapage.Models.Lib.VCDimensionType;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Static members do most of the work. An instance exists so that the language, the status text
    /// and the login and logout events can be bound and raised, and the shared instance comes from
    /// Current. Another instance built with new gets its own language list and events but shares
    /// every static field.
    /// </summary>
    public class DPApplication : INotifyPropertyChanged
    {
        #region Static readonly Fields
        /// <summary>
        /// Stays None until Initialize stores the type it is given; LogoutAndReleaseRef and
        /// LoginAndAddRef act only when it is DPPlusBrowser.
        /// </summary>
        private static DPApplicationType _applicationType = DPApplicationType.None;

        /// <summary>
        /// Public instance properties are what the copy methods enumerate with GetProperties, so
        /// static and non-public properties are never copied.
        /// </summary>
        private static BindingFlags flags = BindingFlags.Instance | BindingFlags.Public |  
                        BindingFlags.GetProperty | BindingFlags.SetProperty; 
        
        /// <summary>
        /// Names skipped by every reflection copy, whatever the types. Copying Child or Content
        /// would put one element under two parents, which WPF rejects; the other listed properties,
        /// such as DataContext and Resources, keep whatever value the target already has.
        /// </summary>
        private static string[] excludePropertyNames = new string[]
        {
            "Child", "Content", "TabIndex", "Resources","DataContext", "BindingGroup", "Language", "OverridesDefaultStyle", "InputScope", "Uid"
        }; 

        //Controltemplate copying from one type to a different type wil come against a run-time exception.
        private static string[] excludePropertyNamesWhenDifferentType = new string[]
        {
            "Template", "FocusVisualStyle", "Style"
        }; 
        #endregion

        #region Call Dll
        /// <summary>
        /// Native protection entry points, imported by ordinal with the cdecl convention. Each
        /// export exists in a 32-bit and a 64-bit library, and the GetProp, Prop and vv wrappers
        /// pick one by IntPtr.Size, because a process can only load a native library built for its
        /// own bitness.
        /// </summary>
        [DllImport("prop.dll", EntryPoint = "#3", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GetProp32(int ModuleName, ref float notused, ref int ModuleData);

        [DllImport("prop.dll", EntryPoint = "#1", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Prop32();

        [DllImport("prop.dll", EntryPoint = "#8", CallingConvention = CallingConvention.Cdecl)]
        public extern static int vv32(ref long sysid, ref long data, ref short guard);

        /// <summary>
        /// 64-bit counterparts of the imports above, with the same ordinals and signatures.
        /// </summary>
        [DllImport("prop64.dll", EntryPoint = "#3", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GetProp64(int ModuleName, ref float notused, ref int ModuleData);

        [DllImport("prop64.dll", EntryPoint = "#1", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Prop64();

        [DllImport("prop64.dll", EntryPoint = "#8", CallingConvention = CallingConvention.Cdecl)]
        public extern static int vv64(ref long sysid, ref long data, ref short guard);
        #endregion Call Dll


        #region 使用 Observable<T> 实现 PropertyChanged 事件帮助器

        /// <summary>
        /// Backing delegate for PropertyChanged; the explicit add and remove accessors forward to
        /// it so that SendPropertyChanged can invoke it directly.
        /// </summary>
        private PropertyChangedEventHandler Propertychanged;
        /// <summary>
        /// 充当属性更改的事件处理程序。
        /// </summary>
        /// <param name="propertyName">包含属性名的字符串。</param>
        private void SendPropertyChanged(string propertyName)
        {
            if (Propertychanged != null) 
            {
                // With no subscribers the field is null and the test above skips the call instead
                // of throwing.
                Propertychanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// PropertyChanged事件处理程序
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { Propertychanged += value; }
            remove { Propertychanged -= value; }
        }

       
        #endregion

        #region Methods
        

       
        /// <summary>
        /// 将整数列表转换为字符串
        /// </summary>
        /// <param DateType="DataListe"></param>
        /// <returns></returns>
        public static string ConvertListToString(List<int> dataList)
        {
            // Builds text like "1,2,3" by appending a comma after every element except the last; a
            // null or empty list gives an empty string.
            string strData = "";
            if (dataList != null)
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    if (i == dataList.Count - 1)
                    {
                        strData += dataList[i].ToString();
                    }
                    else
                    {
                        strData += dataList[i].ToString() + ",";
                    }
                }
            }
            return strData;
        }

        /// <summary>
        /// 将字符串转换为整数列表
        /// </summary>
        /// <param DateType="str"></param>
        /// <returns></returns>
        public static List<int> ConvertStringToIntList(string str)
        {
            // Splits on commas, keeping empty pieces, then keeps only the pieces Int32.TryParse
            // accepts under the current culture, so "3,,x,7" gives [3, 7]. A null or empty string
            // gives an empty list.
            List<int> dataList = new List<int>();
            List<string> listStr = ConvertStringToList(str, ",");
            int tempInt = 0;

            foreach (string tempStr in listStr)
            {
                tempInt = 0;
                if (Int32.TryParse(tempStr, out tempInt))
                {
                    dataList.Add(tempInt);
                }
            }

            return dataList;
        }

        /// <summary>
        /// 将双精度浮点存数列表转换为字符串
        /// </summary>
        /// <param DateType="Data"></param>
        /// <returns></returns>
        public static string ConvertListToString(List<double> dataList)
        {
            // Formats each value with the fixed en-US culture, so [1.5, 2] gives "1.5,2" whatever
            // the user's settings; a culture that writes the decimal point as a comma would
            // otherwise produce text that cannot be split back into the same values.
            string strData = "";
            if (dataList != null)
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    if (i == dataList.Count - 1)
                    {
                        // ToString uses DefaultCultureInfo (en-US), matching ConvertStringToDoubleList.
                        strData += dataList[i].ToString(DefaultCultureInfo);
                    }
                    else
                    {
                        strData += dataList[i].ToString(DefaultCultureInfo) + ",";
                    }
                }
            }
            return strData;
        }

        /// <summary>
        /// 将字符串转换为双精度浮点数列表
        /// </summary>
        /// <param DateType="str"></param>
        /// <returns></returns>
        public static List<double> ConvertStringToDoubleList(string sourceString)
        {
            // Splits on commas first, then parses each piece with NumberStyles.Any under en-US;
            // pieces that fail are dropped, so "1.5,,abc,2e3" gives [1.5, 2000]. Because splitting
            // happens before parsing, text written with a thousands separator such as 1,000
            // arrives as two values, 1 and 0.
            List<double> returnList = new List<double>();

            List<string> tempList = ConvertStringToList(
                sourceString,
                ","
                );

            double tempDbl = 0;

            foreach (string tempStr in tempList)
            {
                if (Double.TryParse(
                    tempStr,
                    NumberStyles.Any,
                    DefaultCultureInfo,
                    out tempDbl
                    ))
                {
                    returnList.Add(
                        tempDbl
                        );
                }
            }

            return returnList;
        }

        /// <summary>
        /// 将字符串List转化为特定分隔符分割的字符串
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string ConvertListToString(List<string> strList, string separator = ",")
        {
            // Puts the separator only between elements. A null entry adds no text but is still
            // followed by a separator, so ["a", null, "b"] gives "a,,b"; a null list gives an
            // empty string.
            string strData = "";
            if (strList != null)
            {
                for (int i = 0; i < strList.Count; i++)
                {
                    if (i == strList.Count - 1)
                    {
                        strData += strList[i];
                    }
                    else
                    {
                        strData += strList[i] + separator;
                    }
                }
            }

            return strData;
        }

        /// <summary>
        /// 将包含特定分隔符的字符串分割成string列表
        /// </summary>
        /// <param DateType="str"></param>
        /// <returns></returns>
        public static List<string> ConvertStringToList(string str, string separator = ",")
        {
            // Null or empty input gives an empty list rather than one empty entry. Empty pieces
            // are kept, so "a,,b" gives ["a", "", "b"] and a trailing separator adds a final empty
            // entry. The separator is matched as a whole string, not character by character.
            List<string> dataList = new List<string>();
            if (string.IsNullOrEmpty(str))
                return dataList;
            string[] strArray = str.Split(new string[] { separator }, StringSplitOptions.None);

            foreach (string str1 in strArray)
            {
                dataList.Add(str1);
            }
            return dataList;
        }


        /// <summary>
        /// 将包含特定分隔符的字符串分割成string列表
        /// </summary>
        /// <param DateType="str"></param>
        /// <returns></returns>
        public static List<string> ConvertStringToList(string str, char[] separators)
        {
            // Here every character in separators splits on its own and empty pieces are dropped,
            // so "a; b;;c" with ';' and ' ' gives ["a", "b", "c"].
            List<string> dataList = new List<string>();
            if (string.IsNullOrEmpty(str))
                return dataList;
            string[] strArray = str.Split(separators);

            foreach (string str1 in strArray)
            {
                if (string.IsNullOrEmpty(str1))
                    continue;
                dataList.Add(str1);
            }
            return dataList;
        }

        /// <summary>
        /// 分隔符仅支持空格
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static List<string> ConvertStringToList2(string str)
        {
            // Splits on each single space and upper-cases every piece with the current culture;
            // empty pieces from doubled spaces are kept, so "ab  c" gives ["AB", "", "C"].
            List<string> dataList = new List<string>();
            if (string.IsNullOrEmpty(str))
                return dataList;
            string[] strArray = str.Split(new char[] { ' ' });

            foreach (string str1 in strArray)
            {
                //转换为大写
                dataList.Add(str1.ToUpper());
            }
            return dataList;
        }


        /// <summary>
        /// 分隔符仅支持空格
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static List<string> ConvertStringToListWithoutSpace(string str)
        {
            // Cuts the text at spaces, trims each piece and drops the blank ones, so "A  B" gives
            // ["A", "B"]. startPos is left on the space itself, and Trim removes that space from
            // the next piece. A null string throws at str.Length.
            List<string> dataList = new List<string>();
            int startPos = 0;
            for(int i=0;i<str.Length;i++)
            {
                char ch = str[i];
                if(ch == ' ')
                {
                    if(i > startPos)
                    {
                        string str1 = str.Substring(startPos, i - startPos).Trim();
                        if(!string.IsNullOrEmpty(str1))
                            dataList.Add(str1);
                    }
                    startPos = i;
                }
            }

            // After the loop the text after the last space is added, trimmed, when the last index
            // lies past startPos: for "A B" startPos is 1 and the last index is 2, so "B" is
            // added.
            if (str.Length - 1 > startPos)
                dataList.Add(str.Substring(startPos, str.Length - startPos).Trim());
            return dataList;
        }

        /// <summary>
        /// 将加入到ListBox中的颜色刷List转化为字符串.以便保存到文件中.
        /// </summary>
        /// <param DateType="dataList"></param>
        /// <returns></returns>
        public static string ConvertBrushListToString(ObservableCollection<Brush> dataList)
        {
            // Writes each brush's color as "#AARRGGBB", joined by commas, which is the form
            // ConvertStringToColorBrushList reads back. Every entry must be a SolidColorBrush; any
            // other kind of brush makes the cast throw.
            string strData = "";
            if (dataList != null)
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    if (i == dataList.Count - 1)
                    {
                        strData += ((SolidColorBrush)dataList[i]).Color.ToString();
                    }
                    else
                    {
                        strData += ((SolidColorBrush)dataList[i]).Color.ToString() + ",";
                    }
                }
            }

            return strData;
        }


        /// <summary>
        /// 将字符串转换为颜色画刷列表.
        /// </summary>
        /// <param DateType="str"></param>
        /// <returns></returns>
        public static ObservableCollection<SolidColorBrush> ConvertStringToColorBrushList(string sourceString)
        {
            // Splits the stored text on commas and converts each piece with ColorConverter, which
            // accepts forms such as "#AARRGGBB", "#RRGGBB" and color names. Unlike the numeric
            // list readers, a piece it cannot parse throws instead of being skipped.
            ObservableCollection<SolidColorBrush> returnList = new ObservableCollection<SolidColorBrush>();

            List<string> tempList = ConvertStringToList(
                sourceString,
                ","
                );

            foreach (string tempStr in tempList)
            {
                //#FFFF0000
                //#00FF0000
                Color color = (Color)ColorConverter.ConvertFromString(tempStr);

                SolidColorBrush cellColorBrush = new SolidColorBrush(color);

                returnList.Add(
                    cellColorBrush
                    );
            }

            return returnList;
        }
        /// <summary>
        /// 将颜色转化为字符串
        /// </summary>
        /// <param DateType="dataList"></param>
        /// <returns></returns>
        public static string ConvertColorListToString(List<Color> dataList)
        {
            // Joins plain colors the same way ConvertBrushListToString joins brushes, each written
            // as "#AARRGGBB".
            string strData = "";
            if (dataList != null)
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    if (i == dataList.Count - 1)
                    {
                        strData += dataList[i].ToString();
                    }
                    else
                    {
                        strData += dataList[i].ToString() + ",";
                    }
                }
            }
            return strData;
        }

        /// <summary>
        /// 将字符串转换为颜色列表.
        /// </summary>
        /// <param DateType="str"></param>
        /// <returns></returns>
        public static List<Color> ConvertStringToColorList(string sourceString)
        {
            // Reverse of ConvertColorListToString; as with the brush reader, a piece
            // ColorConverter cannot parse throws.
            List<Color> returnList = new List<Color>();

            List<string> tempList = ConvertStringToList(
                sourceString,
                ","
                );

            foreach (string tempStr in tempList)
            {
                //#FFFF0000
                //#00FF0000
                Color color = (Color)ColorConverter.ConvertFromString(tempStr);

                returnList.Add(
                    color
                    );
            }

            return returnList;
        }

        /// <summary>
        /// 将Point3DCollection转换为为指定分隔符所分隔字符串
        /// </summary>
        /// <param DateType="pt3DColl"></param>
        /// <returns></returns>
        public static string ConvertPoint3DCollToString(Point3DCollection pt3DColl)
        {
            string resultStr = "";
            // Coordinates are separated by spaces and points by ',', so two points give "1 2 3,4 5
            // 6". Numbers use DefaultCultureInfo (en-US). A null collection throws.
            for (int i = 0; i < pt3DColl.Count; i++)
            {
                resultStr += pt3DColl[i].X.ToString(DefaultCultureInfo) + " ";
                resultStr += pt3DColl[i].Y.ToString(DefaultCultureInfo) + " ";
                if (i == pt3DColl.Count - 1)
                {
                    resultStr += pt3DColl[i].Z.ToString(DefaultCultureInfo);
                }
                else
                {
                    resultStr += pt3DColl[i].Z.ToString(DefaultCultureInfo) + ",";

                }
            }

            return resultStr;
        }

        /// <summary>
        /// 将字符串中的x y z转换为Point3DCollection
        /// </summary>
        /// <param DateType="str"></param>
        /// <returns></returns>
        public static Point3DCollection ConvertStringToPoint3DColl(string str)
        {
            Point3DCollection dataPoint3DColl = new Point3DCollection();
            String[] strArray = str.Split(new char[]{','});
            foreach (string str1 in strArray)
            {
                String[]  str2Array= str1.Split(new char[]{' '});
                if (str2Array.Count() == 3)
                {
                    Point3D dataPt3D=new Point3D();
                    dataPt3D.X = (double)ToDouble(str2Array[0]);
                    dataPt3D.Y = (double)ToDouble(str2Array[1]);
                    dataPt3D.Z = (double)ToDouble(str2Array[2]);
                    dataPoint3DColl.Add(dataPt3D);
                }
            }
            return dataPoint3DColl;
        }

         /// <summary>
        /// 比较两个整数列表
        /// </summary>
        /// <param name="list1"></param>
        /// <param name="list2"></param>
        /// <returns></returns>
        public static bool CompareTwoListEqual(List<int> list1, List<int> list2)
        {
            // Compares by position, so lists that hold the same values in a different order are
            // unequal. A null list throws at Count.
            if (list1.Count != list2.Count)
            {
                return false;
            }

            for (int i = 0; i < list1.Count; i++)
            {
                if (list1[i] != list2[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 比较两个字符列表
        /// </summary>
        /// <param name="list1"></param>
        /// <param name="list2"></param>
        /// <returns></returns>
        public static bool CompareTwoListEqual(List<string> list1, List<string> list2)
        {
            // Same positional comparison for strings, using ordinal, case-sensitive equality; a
            // null entry equals only another null.
            if (list1.Count != list2.Count)
            {
                return false;
            }

            for (int i = 0; i < list1.Count; i++)
            {
                if (list1[i] != list2[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 获取当前程序类型
        /// </summary>
        public static DPApplicationType ApplicationType
        {
            get
            {
                return _applicationType;
            }
        }

        /// <summary>
        /// 返回一值，该值指示程序是否为浏览器应用程序.
        /// </summary>
        public static bool IsBrowserApplication
        {
            get
            {
                // True when WPF runs hosted in a browser as an XBAP. The dialog, license and
                // service-address code below branches on it.
                return BrowserInteropHelper.IsBrowserHosted;
            }
        }

        /// <summary>
        /// 返回一个值，该值指示程序是否仅被远程连接器调用的浏览器应用程序.
        /// 远程连接器由超链接方式拷贝到客户机用户后，客户机的浏览器调用.
        /// </summary>
        public static bool IsRemoteBrowserApplication
        {
            get
            {
                // Remote means browser-hosted and launched from a source URI that has a host name;
                // a source on the local file system has an empty host and counts as local.
                return BrowserInteropHelper.IsBrowserHosted &&
                    BrowserInteropHelper.Source != null &&
                    !String.IsNullOrEmpty(BrowserInteropHelper.Source.Host);
            }
        }

        /// <summary>
        /// 查找页面元素的父控制页BrowserPage.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static Page GetHostPage(FrameworkElement element)
        {
            // Walks up logical parents through FrameworkElement.Parent, testing the element itself
            // first, and returns the first Page. It stops with null at the root or when a parent
            // is not a FrameworkElement. An element that lives only in the visual tree, such as a
            // template part, has no logical Parent, so it gives null unless it is a Page itself.
            for (FrameworkElement current = element; current != null;
                current = current.Parent as FrameworkElement)
            {
                if (current is Page)
                {
                    return current as Page;
                }
            }
            return null;
        }

        /// <summary>
        /// 显示模式页
        /// </summary>
        /// <param name="host"></param>
        /// <param name="child"></param>
        /// <param name="returnEvent"></param>
        public static void ShowModalPage(Page host, PageFunction<DialogData> child, ReturnEventHandler<DialogData> returnEvent)
        {
            // A VisualBrush of the host at 0.8 opacity becomes the child's background, so the host
            // shows dimmed behind the child. RemoveFromJournal keeps the child out of back
            // navigation. When returnEvent is given it is attached to child.Return, and the caller
            // receives the result there.
            Mouse.OverrideCursor = Cursors.Wait;

            VisualBrush brush = new VisualBrush(host);
            brush.Opacity = 0.8;
            child.Background = brush;
            child.RemoveFromJournal = true;
            if (returnEvent != null)
            {
                child.Return += returnEvent;
            }

            host.NavigationService.Navigate(child);

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// 显示模式页面
        /// </summary>
        /// <param DateType="element"></param>
        /// <param DateType="child"></param>
        /// <param DateType="returnEvent"></param>
        public static void ShowModalPage(FrameworkElement element,
            PageFunction<DialogData> child, ReturnEventHandler<DialogData> returnEvent)
        {
            // With no Page above the element nothing is shown. Without a handler the call falls
            // back to the Page overload. With a handler, the child and the handler are given to an
            // IntermediatePage, and the host navigates to that page, whose background is a fully
            // opaque snapshot of the host.
            Page host = GetHostPage(element);

            if (host == null)
            {
                return;
            }
            if (returnEvent == null)
            {
                DPApplication.ShowModalPage(host, child, null);
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;

            IntermediatePage intermediatePage = new IntermediatePage();
            intermediatePage.ChildPage = child;
            intermediatePage.ReturnEvent = returnEvent;
            VisualBrush brush = new VisualBrush(host);
            brush.Opacity = 1;
            intermediatePage.Background = brush;

            intermediatePage.RemoveFromJournal = true;

            host.NavigationService.Navigate(intermediatePage);

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// 在指定的主机上显示模式页
        /// </summary>
        /// <param name="host">提供导航功能的导航窗口.</param>
        /// <param name="child">用于显示并提供对话框数据的页.</param>
        /// <param name="returnEvent">当页调用PageFunction.Return() 会出现的事件.</param>
        public static void ShowModalPage(NavigationWindow host, PageFunction<DialogData> child, ReturnEventHandler<DialogData> returnEvent)
        {
            // Same steps as the Page overload, but the snapshot brush and the navigation service
            // come from a NavigationWindow, for callers that have no hosting Page.
            Mouse.OverrideCursor = Cursors.Wait;

            VisualBrush brush = new VisualBrush(host);
            brush.Opacity = 0.8;
            child.Background = brush;
            child.RemoveFromJournal = true;
            if (returnEvent != null)
            {
                child.Return += returnEvent;
            }

            host.NavigationService.Navigate(child);

            Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// 以模式方式显示窗口
        /// </summary>
        /// <param name="dlg">窗口.</param>
        /// <returns>对话框的结果.</returns>
        public static Nullable<bool> ShowDialog(Window dlg)
        {
            // Uses the default positioning, which centers the dialog on the main window.
            return ShowDialog(dlg, true);
        }

        /// <summary>
        /// 以模式的方式显示窗口.
        /// </summary>
        /// <param name="dlg">窗口.</param>
        /// <param name="isDefaultPosition">如果该值为真,那么窗口将以应用程序主窗体的 中心下居中显示,否则采用窗口的缺省位置方式中心下居中显示.</param>
        /// <returns>对话框的结果.</returns>
        public static Nullable<bool> ShowDialog(Window dlg, bool isDefaultPosition)
        {
            // A null dialog returns null without showing anything. Before showing, the method
            // records the main window's IsEnabled (browser mode only), the dialog's Topmost and
            // the override cursor, and it restores each of them after ShowDialog returns.
            if (dlg == null)
            {
                return null;
            }

            // 保存非浏览器应用程序的状态
            Nullable<bool> oldMainWindowState = null;

            // 显示模式对话框是使Topmost显示的属性强行更改为假, 该属性有时导致显示冲突的对话框.
            // 如果用户需要先前的属性,显示在对话框之后值才被复原.
            // 如果当前显示模式框, 我们需要把这个属性作为假, 用户将需要再次使模式框不显示
            bool oldTopmost = dlg.Topmost;

            // In a browser the main window is disabled by hand instead of being made Owner.
            // oldMainWindowState keeps its previous value, so a window that was already disabled
            // stays disabled afterwards.
            if (IsBrowserApplication)
            {
                // 强有力地归置框.这是必需的，因为浏览器容器的表面没有传统表面那样的耐用.
                if (Application.Current != null)
                {
                    // 模式对话框显示之前，使得主窗体被禁用,
                    // 但是如果DPPlusBrowser已经被禁用，那么不用代码禁用主窗体.

                    // 对非浏览器应用程序，该禁用非常重要.
                    // 因为易操作性，在该状态下所有的浏览器程序功能都将被手动禁用.
                    oldMainWindowState = Application.Current.MainWindow.IsEnabled;
                    Application.Current.MainWindow.IsEnabled = false;

                    if (isDefaultPosition)
                    {
                        //  确保显示居中.浏览浏览器窗体的屏幕位置需要做特殊的计算.
                        dlg.Loaded += new RoutedEventHandler(OnBrowserApplicationDialog_Loaded);
                    }
                }

                // 保证对话框显示最前端，即使有模式的浏览器窗体已经是最前端.
                dlg.Topmost = true;
            }
            else
            {
                if (Application.Current != null)
                {
                    // Outside a browser the main window becomes Owner, which keeps the dialog
                    // above it and gives CenterOwner a window to center on.
                    dlg.Owner = Application.Current.MainWindow;
                }

                if (isDefaultPosition)
                {
                    // 保证显示的模式对话框相对于父窗体主窗口是居中.
                    dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }

            }

            Cursor savedCursor = Mouse.OverrideCursor;

            // Any override cursor, such as a Wait cursor set by the caller, is cleared so the
            // dialog gets normal cursors, and it is put back once the dialog closes.
            Mouse.OverrideCursor = null;

            // IdleManager is told about the dialog just before ShowDialog blocks and again once it
            // returns.
            IdleManager.Current.AddDialog(dlg);
            Nullable<bool> result = dlg.ShowDialog();
            IdleManager.Current.RemoveDialog(dlg);

            Mouse.OverrideCursor = savedCursor;

            // oldMainWindowState is non-null only on the browser path when an Application exists,
            // so the standalone path never changes IsEnabled.
            if (oldMainWindowState != null)
            {
                Application.Current.MainWindow.IsEnabled = (bool)oldMainWindowState;
            }
            // Removing a newly created delegate works because delegates compare by method and
            // target. For this static handler it matches the one added earlier, and it does
            // nothing if none was added. Topmost is put back so a reused window is not left forced
            // on top.
            dlg.Loaded -= new RoutedEventHandler(OnBrowserApplicationDialog_Loaded);
            dlg.Topmost = oldTopmost;

            return result;
        }

        /// <summary>
        /// 当模式框显示在嵌入恒星式中，该方法处理Loaded事件.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnBrowserApplicationDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Centers the dialog over the main window in screen coordinates. With the main
            // window's origin at screen point (100, 50), a main window of 800×600 and a dialog of
            // 400×300, Left is 100 + (800 − 400)/2 = 300 and Top is 50 + (600 − 300)/2 = 200. The
            // start-up location is set to Manual first so WPF keeps these values.
            Window window = sender as Window;
            if (window == null)
            {
                return;
            }
            if (!IsBrowserApplication || Application.Current == null)
            {
                return;
            }
            Point screenPoint = Application.Current.MainWindow.PointToScreen(new Point(0, 0));

            window.WindowStartupLocation = WindowStartupLocation.Manual;
            window.Left = screenPoint.X + (Application.Current.MainWindow.Width - window.Width) / 2;
            window.Top = screenPoint.Y + (Application.Current.MainWindow.Height - window.Height) / 2;
        }
        #endregion

        #region IO

        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static long GetFileSize(string filePath)
        {
            // A missing file reports size 0, the same as an empty file.
            if (!File.Exists(filePath))
            {
                return 0;
            }

            FileInfo info = new FileInfo(filePath);
            return info.Length;
        }

        /// <summary>
        /// 根据字符串路径获取流资源,资源必须设置为Resource
        /// </summary>
        /// <param name="uriString"></param>
        /// <returns></returns>
        public static Stream GetResourceStream(string uriString)
        {
            // Reads a file compiled into the application with build action Resource, given a
            // relative pack path such as "Images/a.png". Any failure, including a missing
            // resource, is passed to ExceptionHandler.ThrowException; if control comes back, the
            // method returns null.
            try
            {
                // 转换由参数给出的资源字符串到url.
                Uri designerUri = new Uri(uriString, UriKind.Relative);

                System.Windows.Resources.StreamResourceInfo stream = Application.GetResourceStream(
                    designerUri);

                return stream.Stream;
            }
            catch (Exception e)
            {
                ExceptionHandler.ThrowException(e);
                return null;
            }
        }

        /// <summary>
        /// 给定资源词典的键名获取流
        /// </summary>
        /// <param name="dicEntryKeyName"></param>
        /// <param name="asmb"></param>
        /// <returns></returns>
        public static Stream GetDictionaryEntryStream(string dicEntryKeyName, Assembly asmb)
        {
            // Opens the assembly's "<name>.g" resource set, where WPF stores files built as
            // Resource, for the current culture, falling back to parent cultures. Keys are
            // compared ignoring case, so "Images/Logo.png" finds "images/logo.png". The first
            // match is returned if it is a Stream; a missing key or a non-stream value gives null.
            ResourceManager resManager = new ResourceManager(
                    asmb.GetName().Name + ".g", asmb);
            ResourceSet resSet = resManager.GetResourceSet(
                CultureInfo.CurrentCulture, true, true);
            var entries = from DictionaryEntry p in resSet
                          where p.Key.ToString().Equals(dicEntryKeyName,
                          StringComparison.CurrentCultureIgnoreCase)
                          select p.Value;

            if (entries == null)
            {
                return null;
            }


            return entries.FirstOrDefault() as Stream;
        }

        /// <summary>
        /// 给定资源词典的键名返回ImageSource实例
        /// </summary>
        /// <param name="dicEntryKeyName"></param>
        /// <param name="asmb"></param>
        /// <returns></returns>
        public static ImageSource ConvertDictionaryEntryToImageSource(string dicEntryKeyName, Assembly asmb)
        {
            // Chains GetDictionaryEntryStream and GetImageFromStream, so a missing key gives null
            // rather than an exception.
            Stream imgStream = DPApplication.GetDictionaryEntryStream(dicEntryKeyName, asmb);

            return GetImageFromStream(imgStream);
        }

        /// <summary>
        /// 由流生成ImageSource实例
        /// </summary>
        /// <param name="strm"></param>
        /// <returns></returns>
        public static ImageSource GetImageFromStream(Stream strm)
        {
            // ImageSourceConverter decodes the stream into an image. A null stream gives null, but
            // bytes the converter cannot decode throw.
            if (strm != null)
            {
                ImageSourceConverter converter = new ImageSourceConverter();
                return (ImageSource)converter.ConvertFrom(strm);
            }

            return null;
        }

        /// <summary>
        /// 给定资源词典的键名返回ImageBrush实例
        /// </summary>
        /// <param name="dicEntryKeyName"></param>
        /// <param name="asmb"></param>
        /// <returns></returns>
        public static ImageBrush ConvertDictionaryEntryToImageBrush(string dicEntryKeyName, Assembly asmb)
        {
            // Wraps the decoded image in an ImageBrush with the default Fill stretch; a missing
            // entry gives null instead of an empty brush.
            ImageSource imgSrc = DPApplication.ConvertDictionaryEntryToImageSource(dicEntryKeyName, asmb);

            if (imgSrc != null)
            {
                ImageBrush imgBrush = new ImageBrush();
                imgBrush.ImageSource = imgSrc;

                return imgBrush;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 当前应用程序中加入资源词典
        /// </summary>
        /// <param name="app"></param>
        /// <param name="xamlResource">要加入的xaml文件.格式如:“HelperLib;component/Resources/DataView.xaml”</param>
        public static void AddResourceToApp(Application app, String xamlResource)
        {
            // Adds the dictionary only if no merged dictionary already has the same Source text,
            // so calling this from several start-up points loads it once. The comparison is on the
            // exact text, so two spellings of one resource path count as different.
            bool isExisted = false;

            foreach (ResourceDictionary theDic in app.Resources.MergedDictionaries)
            {
                if (theDic.Source.ToString() == xamlResource)
                {
                    isExisted = true;
                    break;
                }
            }


            if (!isExisted)
            {
                ResourceDictionary additionRsrc = new ResourceDictionary();

                additionRsrc.Source = new Uri(xamlResource, UriKind.Relative);
                app.Resources.MergedDictionaries.Add(additionRsrc);
            }

        }
        #endregion

       
        #region  ListBox鼠标响应事件用得到的两个函数
        /// <summary>
        /// Returns the container of the selected item, or null when nothing is selected or
        /// containers are not generated yet. Under virtualization an item scrolled out of view may
        /// have no container, which also gives null.
        /// </summary>
        public static ListBoxItem GetSelectedListBoxItem(ListBox lst)
        {
            if (lst.SelectedItem == null) return null;

            if (lst.ItemContainerGenerator.Status !=

                System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)

                return null;



            return lst.ItemContainerGenerator.ContainerFromItem(lst.SelectedItem) as ListBoxItem;

        }

        public static Rect GetListBoxItemScreenRect(ListBoxItem lstItem)
        {
            // The item must be connected to a presentation source, because PointToScreen throws
            // otherwise.
            Point pt = lstItem.PointToScreen(new Point(0, 0));

            return new Rect(pt.X, pt.Y, lstItem.ActualWidth, lstItem.ActualHeight);
        }

        public static Rect GetListBoxItemRect(ListBoxItem lstItem, Visual relativeTo)
        {

            // Passes through screen coordinates to get the item's position relative to relativeTo,
            // which also works when neither element is an ancestor of the other; both must be on
            // screen.
            Point pt = lstItem.PointToScreen(new Point(0, 0));

            pt = relativeTo.PointFromScreen(pt);

            return new Rect(pt.X, pt.Y, lstItem.ActualWidth, lstItem.ActualHeight);
        }

        #endregion

        #region property copying by reflection

        /// <summary>
        /// 复制指定对象的属性值.
        /// </summary>
        /// <param DateType="fromObject">源对象.</param>
        /// <param DateType="toObject">目标对象.</param>
        public static void CopyPropertyValues(object fromObject, object toObject)
        {
            // Copies each public instance property that the target also has, can write and can
            // accept by type, skipping names in excludePropertyNames and, when the runtime types
            // differ, excludePropertyNamesWhenDifferentType. Unlike CopySamePropertyValues it also
            // copies values that are UIElements. Passing the same object twice returns at once.
            if (fromObject == null)
            {
                throw new ArgumentNullException("from", "The object you are copying from cannot be null");
            }
            if (toObject == null)
            {
                throw new ArgumentNullException("to", "The object you are copying to cannot be null");
            }

            if (object.ReferenceEquals(fromObject, toObject))
            {
                return;
            }
            //获取对象fromeObject的类型
            Type fromType = fromObject.GetType();
            Type toType = toObject.GetType();

            // Types are compared by full name, so two types with the same name from different
            // assemblies count as the same type here.
            bool isDifferentType = fromType.FullName != toType.FullName;

            //从类型中获取所有的属性
            PropertyInfo[] fromPropertys = fromType.GetProperties(flags);



            foreach (PropertyInfo fromPropInfo in fromPropertys)
            {
                string fromPropName = fromPropInfo.Name;

                //对象是否有拥有该属性
                if (toType.GetProperty(fromPropName) == null)
                    continue;

                if (!fromPropInfo.CanRead) continue;

                PropertyInfo toPropInfo = toType.GetProperty(fromPropInfo.Name);


                if (toPropInfo == null || !toPropInfo.CanWrite) continue;

                if (excludePropertyNames.Contains(fromPropInfo.Name)) continue;

                if (isDifferentType && excludePropertyNamesWhenDifferentType.Contains(fromPropInfo.Name)) continue;

                // 检查属性是否有不同数据类型. 丢弃属性有不同类型.
                // This will catch if property type is different but same name.  
                // Happens with Custom Classes.  
                if (!toPropInfo.PropertyType.IsAssignableFrom(fromPropInfo.PropertyType)) continue;


                // The target's current value is read so equal values are not written again. A
                // setter runs only when the values differ by Equals, and a null source value
                // clears a non-null target. Reference types without their own Equals compare by
                // reference, so a distinct object with equal contents is still assigned.
                var fromPropValue = fromPropInfo.GetValue(fromObject, null);
                var toPropValue = toType.GetProperty(fromPropName).GetValue(toObject, null);

                if (fromPropValue != null)
                {
                    if (!fromPropValue.Equals(toPropValue))
                    {
                        toPropInfo.SetValue(toObject, fromPropValue, null);
                    }
                }
                else if (toPropValue != null)
                {
                    toPropInfo.SetValue(toObject, null, null);
                }
            }

            // Attached layout values are not instance properties of the element, so the loop above
            // cannot see them. Canvas offsets and Grid row, column and spans are copied here when
            // both objects are UIElements. Canvas getters give NaN when an offset is unset, so an
            // unset offset stays unset on the target.
            UIElement fromElem = fromObject as UIElement;
            UIElement toElem = toObject as UIElement;
            if (fromElem != null && toElem != null)
            {
                Canvas.SetLeft(toElem, Canvas.GetLeft(fromElem));
                Canvas.SetTop(toElem, Canvas.GetTop(fromElem));
                Canvas.SetRight(toElem, Canvas.GetRight(fromElem));
                Canvas.SetBottom(toElem, Canvas.GetBottom(fromElem));

                Grid.SetRow(toElem, Grid.GetRow(fromElem));
                Grid.SetColumn(toElem, Grid.GetColumn(fromElem));
                Grid.SetRowSpan(toElem, Grid.GetRowSpan(fromElem));
                Grid.SetColumnSpan(toElem, Grid.GetColumnSpan(fromElem));
            }
        }


        /// <summary>
        /// 复制指定对象的属性,但是只包含那些原属性和目的属性是相同的名字,存储在参数的List中保持不变(不管是什么值)的属性值.
        /// </summary>
        /// <param DateType="fromObject">源对象.</param>
        /// <param DateType="toObject">目的对象.</param>
        /// <param DateType="includePropertyNameList">包含属性的List.</param>
        public static void CopyIncludePropertyValues(object fromObject, object toObject, List<string> includePropertyNameList)
        {

            // Copies only the names in includePropertyNameList, in list order, with the same
            // filters as the full copy applied through JudgeIfDealWithProp. A null object or the
            // same object twice returns without copying, and a null list throws in the loop.
            // UIElement values are never assigned, but a null source value still clears the
            // target.
            if (CheckCopyObjs(fromObject, toObject))
            {
                return;
            }

            //获取对象fromeObject的类型
            Type fromType = fromObject.GetType();
            Type toType = toObject.GetType();

            bool isDifferentType = fromType.FullName != toType.FullName;

            //从类型中获取所有的属性
            PropertyInfo[] fromPropertys = fromType.GetProperties(flags);

            //只复制指定名称属性，不在参数列表中的属性不复制.    
            foreach (string strInclude in includePropertyNameList)
            {
                PropertyInfo toPropInfo = fromType.GetProperty(strInclude); ;
                // toPropInfo comes from fromType and reads the source; fromPropInfo comes from
                // toType and writes the target. A name is copied only when the PropertyInfo
                // found on the source type is also in the source's property array.
                if (toPropInfo == null || !fromPropertys.Contains(toPropInfo))
                    continue;

                PropertyInfo fromPropInfo = toType.GetProperty(toPropInfo.Name);

                // JudgeIfDealWithProp returns true to skip: the name is missing on the target,
                // unreadable, unwritable, excluded, or of a type the target cannot accept.
                if (JudgeIfDealWithProp(ref toType, strInclude, toPropInfo, fromPropInfo, isDifferentType))
                    continue;

                var fromPropValue = toPropInfo.GetValue(fromObject, null);
                var toPropValue = fromPropInfo.GetValue(toObject, null);

                if (fromPropValue != null)
                {
                    if (!fromPropValue.Equals(toPropValue))
                    {
                        // A UIElement value is left where it is, so one element is not handed to a
                        // second object.
                        UIElement uiElement = fromPropValue as UIElement;

                        if (uiElement == null)
                        {
                            fromPropInfo.SetValue(toObject, fromPropValue, null);
                        }
                    }
                }
                else if (toPropValue != null)
                {
                    fromPropInfo.SetValue(toObject, null, null);
                }

            }
        }

        /// <summary>
        /// 复制指定对象的属性.
        /// 仅当源对象属性和目的对象属性具有相同名字的情况下才复制(不管是什么值)属性.
        /// </summary>
        /// <param name="fromObject"></param>
        /// <param name="toObject"></param>
        public static void CopySamePropertyValues(object fromObject, object toObject, List<string> excludePropertyNameList)
        {
            // Uses the same filters as CopyPropertyValues plus the caller's
            // excludePropertyNameList, which may be null. It does not copy UIElement values or the
            // attached Canvas and Grid positions.
            if (fromObject == null)
            {
                throw new ArgumentNullException("from", "The object you are copying from cannot be null");
            }
            if (toObject == null)
            {
                throw new ArgumentNullException("to", "The object you are copying to cannot be null");
            }

            if (object.ReferenceEquals(fromObject, toObject))
            {
                return;
            }

            //获取对象fromeObject的类型
            Type fromType = fromObject.GetType();
            Type toType = toObject.GetType();

            bool isDifferentType = fromType.FullName != toType.FullName;

            //从类型中获取所有的属性
            PropertyInfo[] propsFrom = fromType.GetProperties(flags);


            foreach (PropertyInfo propFrom in propsFrom)
            {
                string propName = propFrom.Name;

                //对象是否有拥有该属性
                if (toType.GetProperty(propName) == null)
                    continue;

                if (!propFrom.CanRead) continue;

                PropertyInfo propTo = toType.GetProperty(propFrom.Name);


                if (propTo == null || !propTo.CanWrite) continue;

                if (excludePropertyNames.Contains(propFrom.Name)) continue;

                if (isDifferentType && excludePropertyNamesWhenDifferentType.Contains(propFrom.Name)) continue;

                // 检查属性是否有不同数据类型. 丢弃属性有不同类型.
                // This will catch if property type is different but same name.  
                // Happens with Custom Classes.  
                if (!propTo.PropertyType.IsAssignableFrom(propFrom.PropertyType)) continue;

                //在同名属性列表参数中，该属性名被排除,则该属性不被复制
                if (excludePropertyNameList != null && excludePropertyNameList.Contains(propFrom.Name))
                    continue;


                var fromPropValue = propFrom.GetValue(fromObject, null);
                var toPropValue = toType.GetProperty(propName).GetValue(toObject, null);

                if (fromPropValue != null)
                {
                    if (!fromPropValue.Equals(toPropValue))
                    {
                        UIElement uiElement = fromPropValue as UIElement;

                        if (uiElement == null)
                        {
                            propTo.SetValue(toObject, fromPropValue, null);
                        }
                    }
                }
                else if (toPropValue != null)
                {
                    propTo.SetValue(toObject, null, null);
                }

            }
        }

        /// <summary>
        /// 关键属性复制
        /// </summary>
        /// <param name="fromObject"></param>
        /// <param name="toObject"></param>
        public static void CopyFilterPropertyValues(object fromObject, object toObject)
        {
            // Copies the names listed in DispAttribute of the ClassInfoAttribute on the source's
            // type. The source type must carry that attribute: with none, the cast gives an empty
            // array and indexing it throws. A null fromObject throws at GetType before any check.
            List<string> ClassAttrributeList = new List<string>();

            ClassInfoAttribute[] infoAttrbute = fromObject.GetType().GetCustomAttributes(typeof(ClassInfoAttribute), false) as ClassInfoAttribute[];

            for (int i = 0; i < infoAttrbute[0].DispAttribute.Count; i++)
            {
                ClassAttrributeList.Add(infoAttrbute[0].DispAttribute[i]);
            }

            CopyPropertys(fromObject, toObject, ClassAttrributeList);
        }

        /// <summary>
        /// 复制指定的属性
        /// </summary>
        /// <param DateType="originalObject"></param>
        /// <param DateType="destinctObject"></param>
        /// <param DateType="ClassAttrributeList"></param>
        private static void CopyPropertys(object fromObject, object toObject, List<string> ClassAttrributeList)
        {
            // Unlike the other copy methods this skips null source values, so a null never clears
            // the target, and it writes even when the values are already equal.
            if (CheckCopyObjs(fromObject, toObject))
            {
                return;
            }

            //获取对象fromeObject的类型
            Type fromType = fromObject.GetType();
            Type toType = toObject.GetType();

            bool isDifferentType = fromType.FullName != toType.FullName;

            foreach (string strClassAttr in ClassAttrributeList)
            {
                PropertyInfo propOriginal = fromType.GetProperty(strClassAttr);
                PropertyInfo propDestinct = toType.GetProperty(strClassAttr);

                if (JudgeIfDealWithProp(ref toType, strClassAttr, propOriginal, propDestinct, isDifferentType))
                    continue;


                var pOValue = propOriginal.GetValue(fromObject, null);
                if (pOValue != null)
                {
                    SetObjectValue(toObject, propDestinct, pOValue);
                }
            }
        }

        /// <summary>
        /// The one place where CopyPropertys writes; SetValue throws if the setter fails.
        /// </summary>
        private static void SetObjectValue(object toObject, PropertyInfo destinctPropertyInfo, object originalValue)
        {
            destinctPropertyInfo.SetValue(toObject, originalValue, null);
        }
        /// <summary>
        /// 判断是否需要处理该属性
        /// </summary>
        /// <param name="toType">复制对象类型</param>
        /// <param name="originalPropertyName">属性名</param>
        /// <param name="originalPropertyInfo">源属性信息</param>
        /// <param name="destinctPropertyInfo">复制属性信息</param>
        /// <param name="isDifferentType">是否是不同类型</param>
        /// <returns>处于可取范围，返回FALSE,否则返回TRUE</returns>
        private static bool JudgeIfDealWithProp(ref Type toType, string originalPropertyName, PropertyInfo originalPropertyInfo, PropertyInfo destinctPropertyInfo, bool isDifferentType)
        {
            // Returns true when the property must be skipped. The tests run in the order below, so
            // the name must exist on the target before originalPropertyInfo is used, and from that
            // point originalPropertyInfo must not be null.
            if (toType.GetProperty(originalPropertyName) == null)
                return true;

            if (!originalPropertyInfo.CanRead) return true;

            if (destinctPropertyInfo == null || !destinctPropertyInfo.CanWrite) return true;

            if (excludePropertyNames.Contains(originalPropertyInfo.Name)) return true;

            if (isDifferentType && excludePropertyNamesWhenDifferentType.Contains(originalPropertyInfo.Name)) return true;

            // Assignability is checked from the source type to the target type, so an int property
            // can be copied into an object property but not the other way round.
            if (!destinctPropertyInfo.PropertyType.IsAssignableFrom(originalPropertyInfo.PropertyType)) return true;

            return false;
        }

        /// <summary>
        /// 检查源和目的对象
        /// </summary>
        /// <param DateType="fromObject"></param>
        /// <param DateType="toObject"></param>
        /// <returns></returns>
        private static bool CheckCopyObjs(object fromObject, object toObject)
        {
            // Returns true, meaning there is nothing to copy, when either object is null or both
            // are the same instance.
            if ((fromObject == null) || (toObject == null) || object.ReferenceEquals(fromObject, toObject))
            {
                return true;
            }

            return false;
        }
        #endregion property copying by reflection

        #region Files & Directories
        /// <summary>
        /// Copies input to output in 4096-byte chunks until Read returns 0. Neither stream is
        /// rewound, flushed or closed, so the caller positions and disposes both.
        /// </summary>
        public static void Pump(Stream input, Stream output)
        {
            int count;
            byte[] buffer = new byte[4096];
            while ((count = input.Read(buffer, 0, buffer.Length)) != 0)
            {
                output.Write(buffer, 0, count);
            }
        }

        public static string IncludeLastPathSeparator(string path)
        {
            // Null or empty input gives null, not an empty string. "C:\Data" becomes "C:\Data\"; a
            // path that already ends in the platform separator is returned unchanged, while one
            // ending in '/' gets a backslash added.
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            if (path[path.Length - 1] != System.IO.Path.DirectorySeparatorChar)
            {
                path += System.IO.Path.DirectorySeparatorChar;
            }
            return path;
        }

        /// <summary>
        /// Reports目录，默认情况下生成的报表保存在此目录
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultReportDirection()
        {
            // Resolves "Reports" under AppDataDirectory, creates the folder when it is absent and
            // returns it with a trailing separator, so file names can be appended directly.
            string reportDirection = GetFullDirectory("Reports");
            if (!Directory.Exists(reportDirection))
            {
                Directory.CreateDirectory(reportDirection);
            }

            return DPApplication.IncludeLastPathSeparator(reportDirection);
        }

        /// <summary>
        /// ReportTemplates目录。默认情况下保存图表报表和流程报表模版
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultReportTemplatesDirection()
        {
            // Same pattern for the ReportTemplates folder.
            string reportTemplateDirection = GetFullDirectory("ReportTemplates");
            if (!Directory.Exists(reportTemplateDirection))
            {
                Directory.CreateDirectory(reportTemplateDirection);
            }

            return DPApplication.IncludeLastPathSeparator(reportTemplateDirection);
        }

        /// <summary>
        /// LabelTemplates目录。部保存标签报表模版
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultLabelTemplatesDirection()
        {
            // Same pattern for the LabelTemplates folder.
            string reportTemplateDirection = GetFullDirectory("LabelTemplates");
            if (!Directory.Exists(reportTemplateDirection))
            {
                Directory.CreateDirectory(reportTemplateDirection);
            }

            return DPApplication.IncludeLastPathSeparator(reportTemplateDirection);
        }


     

        /// <summary>
        /// TemplateRpts目录。默认情况下保存模版文件
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultTemplateDirection()
        {
            // Same pattern for the TemplateRpts folder.
            string templateDirection = GetFullDirectory("TemplateRpts");
            if (!Directory.Exists(templateDirection))
            {
                Directory.CreateDirectory(templateDirection);
            }

            return DPApplication.IncludeLastPathSeparator(templateDirection);
        }
        #endregion Files & Directories

        #region OS & file system

     
        public static NavigationService CurrentNavigationService
        {
            get
            {
                // Gives null unless the main window is a NavigationWindow; Application.Current
                // must exist.
                if (Application.Current.MainWindow == null ||
                   !(Application.Current.MainWindow is NavigationWindow))
                {
                    return null;
                }
                return (Application.Current.MainWindow as NavigationWindow).NavigationService;
            }
        }
        public static string CurrentDirectory
        {
            get
            {
                // Uses the assembly that runs this code, which is this library, so the result is
                // the library's folder. That is the program folder only when the library sits
                // beside the executable.
                Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                return System.IO.Path.GetDirectoryName(thisExe.Location);
            }
        }

        #region OS version check
        /// <summary>
        /// Gets a value indicating whether the OS is Windows 2000.
        /// </summary>
        /// <value><c>true</c> if the OS is Windows 2000; otherwise, <c>false</c>.</value>
        public static bool IsWindows2000
        {
            // Each OS check compares the NT major and minor version from Environment.OSVersion:
            // 5.0, 5.1 and 5.2 in the first three, then 6.0, 6.1 and 6.2.
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 0; }
        }

        /// <summary>
        /// Gets a value indicating whether the OS is Windows XP.
        /// </summary>
        /// <value><c>true</c> if the OS is Windows XP; otherwise, <c>false</c>.</value>
        public static bool IsWindowsXP
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 1; }
        }

        /// <summary>
        /// Gets a value indicating whether the OS is Windows 2003.
        /// </summary>
        /// <value><c>true</c> if the OS is Windows 2003; otherwise, <c>false</c>.</value>
        public static bool IsWindows2003
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 2; }
        }

        /// <summary>
        /// Gets a value indicating whether the OS is Windows Vista.
        /// </summary>
        /// <value><c>true</c> if the OS is Windows Vista; otherwise, <c>false</c>.</value>
        public static bool IsWindowsVista
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 0; }
        }

        public static bool IsWindows7
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 1; }
        }

        public static bool IsWindows8
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 2; }
        }
        #endregion OS version check

        #region Files & Directories

        /// <summary>
        /// DataPage+公共程序数据目录.
        /// </summary>
        public static string AppDataDirectory
        {
            get
            {
                // For NT 5.x the folder is built under the ALLUSERSPROFILE variable, otherwise
                // under PUBLIC, followed by a fixed subfolder path. The folder is created on every
                // read. ForceCreateDirectory receives a rooted path here, so it does not read
                // AppDataDirectory again and the two cannot recurse into each other.
                string appDataDirectory = string.Empty;

                if (IsWindows2000 || IsWindowsXP || IsWindows2003)
                {
                    String strpath = Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + @"\Documents\WAI";
                    appDataDirectory = string.Format(@"{0}\DataPage+", strpath);

                }
                else // Windows Visita,7
                {
                    String strpath = Environment.GetEnvironmentVariable("PUBLIC") + @"\Documents\WAI";
                    appDataDirectory = string.Format(@"{0}\DataPage+", strpath);
                }

                ForceCreateDirectory(appDataDirectory);

                return appDataDirectory;
            }
        }

        /// <summary>
        /// 获取完整路径
        /// </summary>
        /// <param name="path"></param>
        /// <param name="parentPath"></param>
        /// <returns></returns>
        public static string GetFullDirectory(string path, string parentPath)
        {
            // A path without a root, such as "Reports", is joined to parentPath with a backslash.
            // A rooted path, such as "D:\Out" or "\Out", is returned unchanged. Null or empty
            // input gives an empty string.
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            string pathRoot = Path.GetPathRoot(path);
            if (string.IsNullOrEmpty(pathRoot))
            {
                //生成绝对路径
                path = string.Format(@"{0}\{1}", parentPath, path);
            }

            return path;
        }

        /// <summary>
        /// 默认在DataPage+目录下
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetFullDirectory(string path)
        {
            // Uses AppDataDirectory as the parent, and reading it also creates that folder.
            return GetFullDirectory(path, DPApplication.AppDataDirectory);
        }




        /// <summary>
        /// 获取完整路径
        /// </summary>
        /// <param name="path"></param>
        /// <param name="parentPath"></param>
        /// <returns></returns>
        public static string GetAbsoluteDirectory(string path, string parentPath)
        {
            // Removes parentPath and the separator after it from the front of path, ignoring case:
            // with parent "C:\App", "C:\app\Reports\a" becomes "Reports\a". A path outside the
            // parent, or one where the parent is only a prefix of a name, such as "C:\AppX\b", is
            // returned unchanged. The result is the relative form that GetFullDirectory turns back
            // into a full path.
            if (path.StartsWith(parentPath, StringComparison.CurrentCultureIgnoreCase) &&
                path.Length > parentPath.Length && path[parentPath.Length] == Path.DirectorySeparatorChar)
            {
                path = path.Substring(parentPath.Length + 1);
            }

            return path;
        }

        /// <summary>
        /// 默认在DataPage+目录下
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetAbsoluteDirectory(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            return GetAbsoluteDirectory(path, DPApplication.AppDataDirectory);
        }

        /// <summary>
        /// 创建目录,如果目录已经存在,则返回.如果参数是相对路径则转化为绝对路径,默认在AppData目录下.
        /// </summary>
        /// <param name="directoryPath"></param>
        public static string ForceCreateDirectory(string directoryPath)
        {
            // A relative path is first placed under AppDataDirectory. Parent folders are then
            // created from the root down by recursing on Path.GetDirectoryName; at a drive root
            // GetDirectoryName gives null, the recursive call returns at once, and the root
            // already exists. Returns the full path it created or found.
            if (string.IsNullOrEmpty(directoryPath))
            {
                return string.Empty;
            }

            string pathRoot = Path.GetPathRoot(directoryPath);
            if (string.IsNullOrEmpty(pathRoot))
            {
                //生成绝对路径
                directoryPath = string.Format(@"{0}\{1}", DPApplication.AppDataDirectory, directoryPath);
            }

            string dirName = Path.GetDirectoryName(directoryPath);
            if (!Directory.Exists(dirName))
            {
                ForceCreateDirectory(dirName);
            }

            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            return directoryPath;
        }

        /// <summary>
        /// 由文件路径强制创建目录,如果目录已经存在,则返回.如果参数是相对路径则转化为绝对路径,默认在AppData目录下.
        /// </summary>
        /// <param name="directoryPath"></param>
        public static string ForceCreateDirectoryEx(string filePath)
        {
            // Creates the folder that would hold filePath, so "Logs\run.txt" creates "Logs" under
            // AppDataDirectory. A bare file name has an empty directory part, so nothing is
            // created and the result is an empty string.
            return ForceCreateDirectory(Path.GetDirectoryName(filePath));
        }

        /// <summary>
        /// 判断文件是否被占用
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsFileInUse(string fileName)
        {
            // Tries to open the file for reading and writing with no sharing; success means no
            // other handle is open, and the result is false. Any failure, including missing
            // permission or a read-only file, leaves inUse true. A missing file is not in use.
            if (File.Exists(fileName))
            {
                bool inUse = true;
                FileStream fs = null;
                try
                {
                    fs = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                    inUse = !fs.CanWrite;
                }
                catch
                {
                }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
                return inUse;
            }
            else
            {
                return false;
            }
        }
        #endregion Files & Directory

        //列名排列表时采用A-Z ，AA，AB。。。，至ZZ
        public static string ConvertIntToColumnName(int col)
        {
            // Turns a zero-based column index into spreadsheet letters using bijective base 26. 0
            // is "A" and 25 is "Z"; 26 gives n1 = 1 and n2 = 0, so "A" + "A" = "AA"; 701 gives
            // "ZZ", and 702 recurses into "AAA". ConvertColumnNameToInt is the inverse.
            int n1 = col / 26;
            int n2 = col % 26;

            if (n1 != 0)
            {
                return ConvertIntToColumnName(n1 - 1) + ConvertIntToColumnName(n2);
            }
            else
            {
                char c='A';
                return ((char)(col + c)).ToString();
            }
        }

        //将列名转换成数字
        public static int ConvertColumnNameToInt(string colName)
        {            
            // Letters count A = 1 … Z = 26 in bijective base 26, ignoring case, and the result is
            // zero-based; other characters are skipped. "BC" gives 2 × 26 + 3 − 1 = 54.
            int sum = 0;
            for(int i =0; i<colName.Length; i++)
            {
                char c = colName[i];
                if (c >= 'a' && c <= 'z')
                    sum = sum * 26 + c - 'a' + 1;
                else if (c>='A' && c<='Z')
                    sum = sum * 26  + c - 'A' + 1;
            }

            // An empty name or one without letters sums to 0 and is clamped to 0, the same result
            // as "A".
            return Math.Max(sum - 1, 0);
        }

        /// <summary>
        /// 应用程序防死锁
        /// </summary>
        public static void DoEvents()
        {
            // Runs a nested dispatcher loop. A Background-priority callback that clears Continue
            // is queued, and PushFrame first processes everything queued at higher priority, such
            // as input, layout and rendering, before that callback ends the loop. If the frame
            // ends before the callback has run, the callback is aborted so it does not run later.
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherOperation oper = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, exitFrameCallback, frame);
            Dispatcher.PushFrame(frame);

            if (oper.Status != DispatcherOperationStatus.Completed)
            {
                oper.Abort();
            }
        }

        /// <summary>
        /// One cached delegate serves every DoEvents call, so no new delegate is created each time.
        /// </summary>
        private static DispatcherOperationCallback exitFrameCallback = new DispatcherOperationCallback(ExitFrame);

        private static object ExitFrame(object state)
        {
            // state is the frame passed to BeginInvoke; setting Continue to false makes PushFrame
            // return.
            DispatcherFrame frame = state as DispatcherFrame;

            frame.Continue = false;
            return null;
        }

        #region CadView mode
        public static ShowCadViewMode StringToCadViewMode(string strCadView)
        {
            // Accepts either the axis shorthand, such as "X+", or the enum name, such as "XPlus",
            // ignoring case; ISO and Customized are matched by name only. Null or any other text
            // gives Default.
            if (String.Equals(strCadView, "X+", StringComparison.CurrentCultureIgnoreCase) ||
                String.Equals(strCadView, ShowCadViewMode.XPlus.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return ShowCadViewMode.XPlus;

            if (String.Equals(strCadView, "X-", StringComparison.CurrentCultureIgnoreCase) ||
                String.Equals(strCadView, ShowCadViewMode.XMinus.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return ShowCadViewMode.XMinus;

            if (String.Equals(strCadView, "Y+", StringComparison.CurrentCultureIgnoreCase) ||
                String.Equals(strCadView, ShowCadViewMode.YPlus.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return ShowCadViewMode.YPlus;

            if (String.Equals(strCadView, "Y-", StringComparison.CurrentCultureIgnoreCase) ||
                String.Equals(strCadView, ShowCadViewMode.YMinus.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return ShowCadViewMode.YMinus;

            if (String.Equals(strCadView, "Z-", StringComparison.CurrentCultureIgnoreCase) ||
                String.Equals(strCadView, ShowCadViewMode.ZMinus.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return ShowCadViewMode.ZMinus;

            if (String.Equals(strCadView, "Z+", StringComparison.CurrentCultureIgnoreCase) ||
                String.Equals(strCadView, ShowCadViewMode.ZPlus.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return ShowCadViewMode.ZPlus;

            if (String.Equals(strCadView, ShowCadViewMode.ISO.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return ShowCadViewMode.ISO;

            if (String.Equals(strCadView, ShowCadViewMode.Customized.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return ShowCadViewMode.Customized;

            return ShowCadViewMode.Default;
        }
        #endregion CadView mode


        /// <summary>
        /// 字符串转文本标签位置
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public static RectPointPos StringToRectPointPos(string pos)
        {
            // Matches enum names ignoring case; null or unknown text falls back to LeftTop.
            if (string.Equals(pos, RectPointPos.LeftTop.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return RectPointPos.LeftTop;
            if (string.Equals(pos, RectPointPos.TopMiddle.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return RectPointPos.TopMiddle;
            if (string.Equals(pos, RectPointPos.TopRight.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return RectPointPos.TopRight;
            if (string.Equals(pos, RectPointPos.RightMiddle.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return RectPointPos.RightMiddle;
            if (string.Equals(pos, RectPointPos.RightBottom.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return RectPointPos.RightBottom;
            if (string.Equals(pos, RectPointPos.BottomMiddle.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return RectPointPos.BottomMiddle;
            if (string.Equals(pos, RectPointPos.LeftBottom.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return RectPointPos.LeftBottom;
            if (string.Equals(pos, RectPointPos.LeftMiddle.ToString(), StringComparison.CurrentCultureIgnoreCase))
                return RectPointPos.LeftMiddle;

            return RectPointPos.LeftTop;
        }

        /// <summary>
        /// 字符串替换,将 'CAD' 字符替换成 'Cad'.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ConvertCADToCad(string str)
        {
            // Case-sensitive and replaces every occurrence: "CADView" becomes "CadView", while
            // "cad" is left alone. A null string throws.
            str = str.Replace("CAD", "Cad");

            return str;
        }


        /// <summary>
        /// 获取资源文件中的信息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetAppResource(string key)
        {
            string appText = string.Empty;

            // Looks up key in the string resources for Resources.Culture, which InitializeLanguage
            // sets, falling back along parent cultures. A missing key or whitespace-only text
            // gives an empty string. A literal backslash-r-backslash-n in the resource text
            // becomes a real line break.
            appText = DPPStrings.Properties.Resources.ResourceManager.GetString(key, DPPStrings.Properties.Resources.Culture);

            if (string.IsNullOrWhiteSpace(appText))
            {
                return string.Empty;
            }

            return appText.Replace(@"\r\n", "\r\n");
        }

        //返回AppVersion字符串
        public static string GetAppVersion()
        {
            string str = DPAssemblyInfo.GetObj().EntryAssemblyAttrib("version");
            // Text with fewer than three dot-separated parts, such as "(unknown)", is returned as
            // is. "3.2.0" gives " 3 MR2 " followed by the release-candidate text, and "3.0.15"
            // gives " 3 QA". The comparison is textual, so "01" is not "0" and gives " MR01".
            string[] version = str.Split(new Char[] { '.' });//Version: 1.01.4321 = Year.MonthRevision.DateCode
            if (version.Length < 3)
                return String.Format(" {0}", str);
            string str1 = String.Format(" {0}", version[0]);//获取年份
            if (version[1] != "0")
                str1 += String.Format(" MR{0}", version[1]);//获取Month Revision
            if (version[2] == "0")
                str1 += " " + GetAppResource("strReleaseCandidate");
            else
                str1 += " QA";

            return str1;
        }

        //判断是否正式版，正式版返回True
        //版本号：Version: 1.01.4321 = Year.MonthRevision.DateCode
        //DateCode=0指正式版，DateCode<>0 指QA version
        public static bool IsReaseVersion()
        {
            string str = DPAssemblyInfo.GetObj().EntryAssemblyAttrib("version");
            string[] version = str.Split(new Char[] { '.' });//Version: 1.01.4321 = Year.MonthRevision.DateCode
            // A third part of exactly "0" is a release build; any other text, including "00", or
            // a version without three parts such as "(unknown)", is not.
            if (version.Length > 2 && version[2] == "0")
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获取客户端WebReportService url
        /// 如果已经设置,返回用户的设置,否则返回与连接地址同IP及端口号为1978的url
        /// 该URL末不带"/",可以与其他字符串直接链接使用
        /// </summary>
        /// <returns></returns>
        public static string GetClientWebReportServiceURL()
        {
            // CreateSubKey opens the current user's key and creates it if it is missing, so
            // reading the setting can create an empty registry key. A stored value wins. Otherwise
            // a browser-hosted application derives an address from the host it was loaded from
            // plus a fixed port, and every other case starts from an empty string.
            RegistryKey HKcu = Registry.CurrentUser;
            RegistryKey software = HKcu.CreateSubKey(@"Software\RentedorAssoc\DataPage+\WebReportClient");

            object setting = software.GetValue("WebReportServiceURL");

            string uriString = null;
            if (setting != null)
            {
                //use the pre-setting
                uriString = setting.ToString();
            }
            else
            {
                if (!BrowserInteropHelper.IsBrowserHosted)
                {
                    uriString = "";
                }
                else
                {
                    Uri sourceUri = BrowserInteropHelper.Source;
                    if (sourceUri == null || String.IsNullOrEmpty(sourceUri.Host))
                    {
                        uriString = "";
                    }
                    else
                    {
                        uriString = String.Format("http://{0}:{1}", sourceUri.Host, 1978);
                    }
                }
            }

            //去掉url最后的"/"或者"\"
            uriString = uriString.TrimEnd(new char[] { '/', '\\' });
            //添加后缀
            if (!uriString.EndsWith("HaspService"))
            {
                // Trailing '/' and '\' are trimmed before the test, so the suffix is never doubled
                // or preceded by two slashes; an empty base gives only "/" followed by the suffix.
                uriString += "/HaspService";
            }

            return uriString;
        }

        

        /// <summary>
        /// 是否数字
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsDoubleValue(string s, CultureInfo cl = null)
        {
            // NumberStyles.Any allows signs, thousands separators, a currency symbol, parentheses
            // and exponents. Under the default en-US culture "(1,234.5)" counts as a number, and
            // "1,5" parses as 15.
            if (cl == null)
            {
                cl = DefaultCultureInfo;
            }

            double testValue;

            if (Double.TryParse(s, NumberStyles.Any, cl, out testValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same styles for Int32. Because a decimal point is allowed, "12.00" passes since its
        /// fraction is zero, while "12.5" and values outside the Int32 range fail.
        /// </summary>
        public static bool IsIntValue(string s, CultureInfo cl = null)
        {
            if (cl == null)
            {
                cl = DefaultCultureInfo;
            }

            int iTest;
            if (Int32.TryParse(s, NumberStyles.Any, cl, out iTest))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 将字符串转换为数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static double ConvertFromInvariantString(string str)
        {
            return (double)TypeDescriptor.GetConverter(typeof(double)).ConvertFromInvariantString(str);
        }

        // != 0 is True,else False.
        //get the property property
        public static int GetProp(int ModuleName, ref float notused, ref int ModuleData)
        {
            // Outside time-demo mode it calls the native library that matches the process bitness;
            // IntPtr.Size is 8 in a 64-bit process. In time-demo mode, which IsTimeLicOK turns on,
            // no native call is made: it returns 1 and sets ModuleData to 10, so every module
            // query looks granted.
            if (IsNotTimeDemoMode)
            {

                if (IntPtr.Size == 8)
                    return GetProp64(ModuleName, ref notused, ref ModuleData);
                else
                    return GetProp32(ModuleName, ref notused, ref ModuleData);
            }
            else
            {
                ModuleData = 10;
                return 1;
            }
        }

        //check the protection property
        public static int Prop()
        {
            // Bitness dispatch only; IsPropOk treats a return of 0 as a license present on this
            // machine.
            if (IntPtr.Size == 8)
                return Prop64();
            else
                return Prop32();
        }

        //get system id
        public static int vv(ref long sysid, ref long data, ref short guard)
        {
            // Same bitness dispatch; GetLockInfo shows sysid when the result is positive.
            if (IntPtr.Size == 8)
                return vv64(ref sysid, ref data, ref guard);
            else
                return vv32(ref sysid, ref data, ref guard);
        }


        /// <summary>
        /// Decrypted time-license text, filled by IsTimeLicOK and read by IsFE to get the validity
        /// dates; it stays empty until a decryption gives text.
        /// </summary>
        public static string strTimeLicenseWhole = string.Empty;
        /// <summary>
        /// True until IsTimeLicOK succeeds. Once it is false, GetProp stops calling the native
        /// library, IsDP and IsC return true, IsProV returns false, and GetModuleInfo lists fixed
        /// module names.
        /// </summary>
        public static Boolean IsNotTimeDemoMode = true;//限时版本授权判别

        /// <summary>
        /// Encrypted license text read from the license file; once it is non-empty, IsTimeLicOK
        /// returns true without reading again.
        /// </summary>
        private static string str1 = String.Empty;
        /// <summary>
        /// Validity range written by IsFE through CodedHelper.Decoded. Both start as the time the
        /// class was initialized, and GetLockInfo shows dtTo in time-demo mode.
        /// </summary>
        private static DateTime dtFrom = DateTime.Now;//限时版本才授权日期
        private static DateTime dtTo = DateTime.Now;//限时版本才授权日期

        public static bool IsTimeLicOK()
        {
            if (str1 != String.Empty)
                return true;

            try
            {
                // Reads the license file from the application base directory and passes its bytes
                // through CodedHelper. A failure reading or converting it is reported and ends in
                // false.
                str1 = CodedHelper.GetEncryStringFromCipher(CodedHelper.ReadBinaryFile(AppDomain.CurrentDomain.BaseDirectory + "RentedorTime.Lic"));
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return false;
            }


            //通过Dns获得这台机器的IP地址
            IPAddress[] arrHostAddrs = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
            // Tries each address of this host in turn. For each one, IpAddress is set to the
            // address, GetMacAddress is called, and MacAddress goes through CodedHelper.GetSKey to
            // produce the key handed to CodedHelper.Decrypt together with str1. The first
            // non-empty result ends the loop.
            IP ip = new IP();
            for (int i = 0; i < arrHostAddrs.Length; i++)
            {
                //通过用IP地址获取对应MAC
                ip.IpAddress = arrHostAddrs[i].ToString();
                ip.GetMacAddress();

                string str = CodedHelper.GetSKey(ip.MacAddress);
                strTimeLicenseWhole = CodedHelper.Decrypt(str1, str);

                if (strTimeLicenseWhole != String.Empty)
                    break;
            }
            // If no address gave decrypted text, the time license is refused and demo mode stays
            // off.
            if (strTimeLicenseWhole == String.Empty)
            {
                return false;
            }


            // Turning IsNotTimeDemoMode off here changes how GetProp and the module checks answer
            // from now on.
            IsNotTimeDemoMode = false;
            return true;
        }

        //Check PropertyWawa.DLL property,determine license .
        public static bool IsPropOk
        {
            get
            {
                // Browser-hosted runs skip every check. Otherwise a license found through Prop
                // comes first, then the time license. An exception, for example when the native
                // library cannot be loaded, is reported and gives false.
                if (BrowserInteropHelper.IsBrowserHosted)
                {
                    //do not check hasp when 
                    return true;
                }

                try
                {
                    if (Prop() == 0)
                        return true;//license on local machine

                    if (IsTimeLicOK())
                        return true;//if no license, determine limited time free license on local machine
                    else
                        return false;
                }
                catch (Exception e)
                {
                    ExceptionHandler.ThrowException(e);
                    return false;
                }
            }
        }

        // 获取不同授权情况下许可授权方面的差异
        public static int MaxProp
        {
            get
            {
                // Browser-hosted runs get Int32.MaxValue. In time-demo mode the limit is read from
                // the license file through CodedHelper; otherwise it is the ModuleData of module
                // 120 when that query succeeds. Without a license the limit is 0.
                if (BrowserInteropHelper.IsBrowserHosted)
                {
                    //do not check hasp when 
                    return Int32.MaxValue;
                }

                if (IsPropOk)
                {
                    if (!IsNotTimeDemoMode)
                    {
                        // 限时版本，获取授权文件信息
                        return (int)CodedHelper.GetMaxUserValueFromCipher(CodedHelper.ReadBinaryFile(AppDomain.CurrentDomain.BaseDirectory + "RentedorTime.Lic"));
                    }

                    // 根据硬件锁设置获取授权
                    float notused = 0;
                    int ModuleData = 0;

                    // #define 120        Maximum Simultaneous Web Report Client Scripts
                    int i = GetProp(120, ref notused, ref ModuleData);
                    if (i > 0)
                    {
                        return ModuleData;
                    }
                }

                return 0;
            }
        }

        public static bool IsDP
        {
            get
            {
                /// 浏览器模式的情况下限制读取许可授权.
                if (BrowserInteropHelper.IsBrowserHosted || !IsNotTimeDemoMode)
                {
                    //do not check hasp when 
                    return true;
                }

                // Outside browser and time-demo mode, module 121 decides; a failed license check
                // gives false.
                if (IsPropOk)
                {
                    // 获取授权文件信息
                    float notused = 0;
                    int ModuleData = 0;

                    // #define 121        Datapage+ Product
                    int i = GetProp(121, ref notused, ref ModuleData);
                    if (i > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public static bool IsC
        {
            get
            {
                /// 浏览器模式的情况下限制读取许可授权.
                if (BrowserInteropHelper.IsBrowserHosted || !IsNotTimeDemoMode)
                {
                    //do not check hasp when 
                    return true;
                }

                // Same pattern as IsDP, using module 122.
                if (IsPropOk)
                {
                    // 获取授权文件信息
                    float notused = 0;
                    int ModuleData = 0;
                    // #define 122        DataPage+ Drawing License
                    int i = GetProp(122, ref notused, ref ModuleData);
                    if (i > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public static bool IsE
        {
            get
            {
                // Browser-hosted runs return true without any check. Otherwise true signals
                // expiry: with the native library when IsHE is true, and in time-demo mode when
                // IsFE is false. CheckDPHasp and CheckRDHasp refuse to start when this is true.
                if (BrowserInteropHelper.IsBrowserHosted)
                {
                    //do not check hasp when 
                    return true;
                }

                if (IsNotTimeDemoMode)
                {
                    if (!IsHE()) return false;
                }
                else
                {
                    if (IsFE()) return false;
                }
                
                return true;
                
            }
        }

        /// <summary>
        /// Decodes the validity range from strTimeLicenseWhole into dtFrom and dtTo, and returns
        /// true while dtTo is now or later; only the end date is tested.
        /// </summary>
        private static bool IsFE()
        {
           
            //返回使用期限
            CodedHelper.Decoded(strTimeLicenseWhole, out dtFrom, out dtTo);
            if (dtTo.CompareTo(DateTime.Now) < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Module 119 gives a date packed into the bits of ModuleData: day in bits 0–4, month in
        /// bits 5–8 and the year minus 2009 in bits 9–14. It returns false, meaning not expired,
        /// when the date from DPAssemblyInfo.AssemblyBuildDate is earlier than that date, so the
        /// clock is not consulted. A failed query returns true, and a packed month or day of 0
        /// makes the DateTime constructor throw.
        /// </summary>
        private static bool IsHE()
        {
           
            // 获取授权文件信息
            float notused = 0;
            int ModuleData = 0;
            GetProp(4, ref notused, ref ModuleData);

            // #define 119        hasp-expiration date word (bit encoded)
            int i = GetProp(119, ref notused, ref ModuleData);
            if (i > 0)
            {
                
                int year = ((ModuleData >> 9) & 63) + 2009;
                int month = (ModuleData >> 5) & 15;
                int day = ModuleData & 31;

                DateTime buildDate = DPAssemblyInfo.GetObj().AssemblyBuildDate(false);
                DateTime expirationDate = new DateTime(year, month, day);

                if (buildDate.CompareTo(expirationDate) < 0)
                {
                    return false;
                }
            }

            return true;
        }
      
        public static bool IsRD
        {
            get
            {
                // Module 123 decides. There is no time-demo shortcut here, but in that mode
                // GetProp reports every module as granted anyway.
                if(BrowserInteropHelper.IsBrowserHosted)
                {
                    //do not check hasp when 
                    return true;
                }  

                if (IsPropOk)
                {
                    // 获取授权文件信息
                    float notused = 0;
                    int ModuleData = 0;
                    // #define 123        Datapage+ ATest
                    int i = GetProp(123, ref notused, ref ModuleData);
                    if (i > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public static bool IsRV
        {
            get
            {
                // Same pattern as IsRD, using module 124.
                if (BrowserInteropHelper.IsBrowserHosted)
                {
                    //do not check hasp when 
                    return true;
                }

                if (IsPropOk)
                {
                    // 获取授权文件信息
                    float notused = 0;
                    int ModuleData = 0;
                    // #define 124        Datapage+ Reporter
                    int i = GetProp(124, ref notused, ref ModuleData);
                    if (i > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public static bool IsProV
        {
            get
            {
                // Browser-hosted and time-demo runs are never Pro; otherwise module 132 decides.
                if (BrowserInteropHelper.IsBrowserHosted || !IsNotTimeDemoMode)
                {
                    //do not check hasp when 
                    return false;
                }

                if (IsPropOk)
                {
                    // 获取授权文件信息
                    float notused = 0;
                    int ModuleData = 0;

                    // #define 132        Datapage+ Pro Version
                    int i = GetProp(132, ref notused, ref ModuleData);
                    if (i > 0)
                    {
                        return true;
                    }
                }

                return false;
            }

        }

        public static bool GetLockInfo(ref string info)
        {
            // Builds info as "<id> [<expiration text>]". With the native library, the id is the
            // sysid from vv, or dashes when vv fails, and the date is unpacked from module 119 as
            // in IsHE, or a fixed fallback date when that query fails. In time-demo mode the id is
            // fixed text and the date is dtTo, which holds the decoded end date only after IsFE
            // has run.
            string str;
            string str1 = string.Empty;

            bool b = false;

            int year = 0;
            int month = 0;
            int day = 0;

            if (IsNotTimeDemoMode)
            {
                // 获取授权文件信息
                long data = 0;
                long sysid = 0;
                short guard = 0;
                int i = vv(ref sysid, ref data, ref guard);
                if (i > 0)
                {
                    str = sysid.ToString();
                }
                else
                {
                    str = "-----";
                }

                float notused = 0;
                int ModuleData = 0;
                GetProp(4, ref notused, ref ModuleData);

                // #define 119        hasp-expiration date word (bit encoded)
                int j = GetProp(119, ref notused, ref ModuleData);
                if (j > 0)
                {
                    year = ((ModuleData >> 9) & 63) + 2009;
                    month = (ModuleData >> 5) & 15;
                    day = ModuleData & 31;
                }
                else
                {
                    year = 1990; month = day = 1;
                }

                DateTime buildDate = new DateTime(year, month, day);
                str1 = String.Format(GetAppResource("strExpirationDate"), buildDate.ToString());

            }
            else
            {
                str = "Demo Version";
                str1 = String.Format(GetAppResource("strExpirationDate"),dtTo.ToString());//限时测试版本时间判断
            }

            info = " [" + str1 + "]";
            info = str.ToString() + info;

            return b;
        }
        public static List<string> GetModuleInfo()
        {
            // Lists licensed module names for display. Time-demo mode lists two fixed names, and
            // without a license the list is empty. A Pro license lists itself, plus the web
            // reporter when module 120 has a positive count, and returns at once without the
            // per-module loop.
            List<string> moduleName = new List<string>();

            int ModuleData = -1;

            // 获取授权文件信息.
            // #define 120        Maximum Simultaneous Web Report Client Scripts
            // #define 121        Datapage+ Product
            // #define 122        DataPage+ Drawing License
            // #define 123        Datapage+ ATest
            // #define 124        Datapage+ Rpt Viewer
            // #define 132        Datapage+ Pro Version
            
            if (IsNotTimeDemoMode)
            {
                if (!IsPropOk)
                {
                    return moduleName;
                }
            }
            else
            {
                moduleName.Add("DATAPAGE+ MODULE");
                moduleName.Add("DATAVIEW+ MODULE");
                return moduleName;
            }
            float notused = 0;

            // 如果是Pro版本,开始 120 license
            if (GetProp(132, ref notused, ref ModuleData) == 0 ? false : true)
            {
                moduleName.Add("DATAPAGE+ PRO VERSION");

                if (GetProp(120, ref notused, ref ModuleData) == 0 ? false : true)
                {
                    if (ModuleData > 0)
                    {
                        moduleName.Add("WEB REPORTER MODULE");
                    }
                }

                return moduleName;
            }
           

            // Queries modules 120 to 124 in turn. Only 120, 121 and 122 add names, and 120 also
            // needs a positive count. ModuleData is shared across the calls, so each case reads
            // the value left by the query just made.
            for (int i = 120; i < 125; ++i)
            {
                bool bHasAuthorize = true;

                if (IsNotTimeDemoMode)
                {
                    bHasAuthorize = GetProp(i, ref notused, ref ModuleData) == 0 ? false : true;
                }

                if (bHasAuthorize)
                {
                    switch (i)
                    {
                        case 120:
                            if (ModuleData > 0)
                            {
                                moduleName.Add("WEB REPORTER MODULE");
                            }
                            break;
                        case 121:
                            moduleName.Add("DATAPAGE+ MODULE");
                            break;
                        case 122:
                            moduleName.Add("DATAVIEW+ MODULE");
                            break;

                        default:
                            break;
                    }
                }
            }

            return moduleName;
        }

        /// <summary>
        /// Once the user confirms exit this becomes false, and ExitProduct then returns true at
        /// once, so several close paths ask only once.
        /// </summary>
        public static bool NeedQueryExitProduct = true;

        public static bool ExitProduct()
        {
            if (!NeedQueryExitProduct)
                return true;

            // Plays the shutdown sound, then asks with localized caption and body; only OK returns
            // true.
            PlaySounds(SoundsCategory.Shutdown);

            string caption = GetAppResource("strExitProdCaption");
            string body = GetAppResource("strExitProdBody");

            MessageBoxResult result = MessageBox.Show(body, caption, MessageBoxButton.OKCancel,
                MessageBoxImage.Question, MessageBoxResult.Yes);

            if (MessageBoxResult.OK == result)
            {
                NeedQueryExitProduct = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool CloseWindow()
        {
            // Same confirmation as ExitProduct but with its own texts and no latch, so it asks
            // every time.
            PlaySounds(SoundsCategory.Shutdown);
            string caption = GetAppResource("strCloseWindowsCaption");
            string body = GetAppResource("strCloseWindows");

            MessageBoxResult result = MessageBox.Show(body, caption, MessageBoxButton.OKCancel,
                MessageBoxImage.Question, MessageBoxResult.Yes);

            if (MessageBoxResult.OK == result)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // 声音
        public static void PlaySounds(SoundsCategory cate)
        {
            // The path is relative, so it resolves against the process's current directory rather
            // than the program folder. A category without a case leaves only the folder path,
            // which cannot be played and is logged like a missing file. Play starts the sound and
            // returns without waiting for it to finish.
            String theWholePath = "Resources\\Sounds\\";
            switch (cate)
            {
                case SoundsCategory.CriticalStop:
                    theWholePath += "Criticalstop.wav";
                    break;

                case SoundsCategory.Error:
                    theWholePath += "Error.wav";
                    break;

                case SoundsCategory.Minimize:
                    theWholePath += "Minimize.wav";
                    break;

                case SoundsCategory.NavigationStart:
                    theWholePath += "NavigationStart.wav";
                    break;

                case SoundsCategory.Restore:
                    theWholePath += "Restore.wav";
                    break;

                case SoundsCategory.Shutdown:
                    theWholePath += "Shutdown.wav";
                    break;
                default:
                    break;
            }

            try
            {
                SoundPlayer player = new SoundPlayer(theWholePath);
                player.Play();
            }
            catch (Exception ex)
            {
                // Dummy references to eliminate compilation warning.
                Exception ex1 = ex;
                ex = ex1;

                // Failures are only logged, so a missing sound never interrupts the caller.
                ExceptionHandler.LogErrInfo("Cannot find " + theWholePath);
            }

        }

        //是否是报表浏览器
        private static bool isRptViewer = false;
        public static bool IsRptViewer
        {
            get
            {
                return isRptViewer;
            }
        }

        public static bool IsNotRptViewer
        {
            get
            {
                return !isRptViewer;
            }
        }
        /// <summary>
        /// Set by CheckDPHasp when IsProV is true; it starts false, so IsProVersion reads false
        /// until that check has run.
        /// </summary>
        private static bool isProVersion = false;
        public static bool IsProVersion
        {
            get
            {
                return isProVersion;
            }
        }

        public static bool IsNotProVersion
        {
            get
            {
                return !IsProVersion;
            }
        }
        //Check license
        public static void CheckDPHasp(Application app)
        {

            // Checks in order: a license is present, it has not expired, it is Pro, and otherwise
            // the DP module is required. Each refusal throws an exception carrying localized text,
            // which the catch reports, shows in a message box and answers by shutting the
            // application down. A Pro license skips the IsDP test.
            try
            {
                if (DPApplication.IsPropOk == false)
                    ThrowExcept("strNotFoundHasp");

    
                if (IsE)
                    ThrowExcept("strHaspExpired");
                else if (IsProV)
                {
                    isProVersion = true;
                }
                else if (IsDP == false)
                    ThrowExcept("strHaspDPNotAllowed");

            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                app.Shutdown();
            }
        }
       //采用DataPage+资源库中的文字,以便安装版在基于其他语言的系统上能够显示正确的文字信息
        private static void ThrowExcept(string str)
        {
            // Throws a plain Exception whose message is the localized resource text, so the
            // message box in the caller's catch shows it in the user's language.
            string dicentry = GetAppResource(str);
            throw (new Exception(dicentry));
        }

        public static void CheckRDHasp(Application app)
        {
            // Requires the license not to be expired and module 123 to be granted. A refusal is
            // reported and shown through ExceptionHandler's own message box, then the application
            // shuts down. There is no IsPropOk test first, but IsRD returns false without a
            // license.
            try
            {
                if (IsE == true)
                {
                    string dicentry = GetAppResource("strHaspExpired");
                    throw(new Exception(dicentry)); 
                }
                if (IsRD == false)
                {
                    string dicentry = GetAppResource("strHaspRDNotAllowed");
                    throw(new Exception(dicentry)); 
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.ThrowException(e);
                ExceptionHandler.ShowErrorMessageBox();
                app.Shutdown();
            }

        }

        /// <summary>
        /// 读取web.config文件
        /// </summary>
        /// <param name="section">节</param>
        /// <param name="key">键</param>
        /// <returns></returns>
        public static string ReadWebConfig(string section, string key)
        {
            string str = string.Empty;
            try
            {

                // Reads one key from a web configuration section whose handler gives a
                // NameValueCollection. A missing section gives null, the indexer then throws, the
                // error is reported and the result stays empty; a missing key gives null.
                System.Collections.Specialized.NameValueCollection mysection = (System.Collections.Specialized.NameValueCollection)System.Web.Configuration.WebConfigurationManager.GetSection(section);
                str = mysection[key];

            }
            catch (Exception e)
            {
                ExceptionHandler.ThrowException(e);
                ExceptionHandler.ShowErrorMessageBox();
            }

            return str;
        }

        /// <summary>
        /// 写web.config文件,不能保存
        /// </summary>
        /// <param name="section">节</param>
        /// <param name="key">键</param>
        /// <param name="val">值</param>
        public static void WriteWebConfig(string section,string key,string val)
        {
            try
            {
                // A null path opens the root web configuration, and the section is treated as an
                // AppSettingsSection. An empty section is only logged. A missing key makes
                // Settings[key] null, so the assignment throws into the catch. Save writes the
                // whole file.
                System.Configuration.Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(null);

                System.Configuration.AppSettingsSection st =
                    (System.Configuration.AppSettingsSection)config.GetSection(section);
                if (st.Settings.Count == 0)
                {
                    ExceptionHandler.LogErrInfo("Cannot write the Web configuration file!");
                    return;

                }
                else
                {
                    st.Settings[key].Value = val;
                }


                config.Save();
                
            }
            catch (Exception e)
            {
                ExceptionHandler.ThrowException(e);
                ExceptionHandler.ShowErrorMessageBox();
            }

        }

        /// <summary>
        /// 读取app.config文件
        /// </summary>
        /// <param name="section">节</param>
        /// <param name="key">键</param>
        /// <returns></returns>
        public static string ReadExeConfig(string section,string key)
        {
            string str = string.Empty;
            try
            {
                // Opens the running executable's configuration file, casts the section to
                // AppSettingsSection and reads the key; a missing section or key throws into the
                // catch and leaves the result empty.
                System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);

                System.Configuration.AppSettingsSection st =
                    (System.Configuration.AppSettingsSection)config.GetSection(section);
         
                str = st.Settings[key].Value;

            }
            catch (Exception e)
            {
                ExceptionHandler.ThrowException(e);
                ExceptionHandler.ShowErrorMessageBox();
            }

            return str;
        }

        /// <summary>
        /// 写app.config文件,不能保存
        /// </summary>
        /// <param name="section">节</param>
        /// <param name="key">键</param>
        /// <param name="val">值</param>
        public static void WriteExeConfig(string section, string key, string val)
        {
            try
            {
                // Only updates an existing key: a missing key throws into the catch instead of
                // being added. Save needs write access to the configuration file beside the
                // executable.
                System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);

                System.Configuration.AppSettingsSection st =
                    (System.Configuration.AppSettingsSection)config.GetSection(section);

                st.Settings[key].Value = val;

                config.Save();
                
            }
            catch (Exception e)
            {
                ExceptionHandler.ThrowException(e);
                ExceptionHandler.ShowErrorMessageBox();
            }

        }

        public delegate void LogoutHandler();

        //DPPlusBrowser log out event(not hosted by DP+CAD)
        public event LogoutHandler LogoutEvent;

        /// <summary>
        /// Raises LogoutEvent only when ApplicationType is DPPlusBrowser; other application types,
        /// or no subscriber, do nothing. The event is an instance member, so handlers must
        /// subscribe on the same instance, normally Current.
        /// </summary>
        public void LogoutAndReleaseRef()
        {
            if (DPApplicationType.DPPlusBrowser != ApplicationType)
            {
                return;
            }

            if(LogoutEvent != null)
            {
                LogoutEvent();
            }
        }

        public delegate bool LoginHandler();

        //DPPlusBrowser login event(not hosted by DP+CAD)
        public event LoginHandler LoginEvent;

        /// <summary>
        /// Only DPPlusBrowser consults LoginEvent; otherwise, or with no subscriber, login
        /// succeeds. With several handlers all of them run, and the result of the last one is
        /// returned.
        /// </summary>
        public bool LoginAndAddRef()
        {
            if (DPApplicationType.DPPlusBrowser != ApplicationType)
            {
                return true;
            }

            if(LoginEvent == null)
            {
                return true;
            }

            return LoginEvent();
        }
        #region Language

        /// <summary>
        /// Built once per instance on first read. Each Key is a culture name that
        /// InitializeLanguage matches exactly, case included, against the stored setting and then
        /// passes to CultureInfo; FlagURL is a pack path into this library.
        /// </summary>
        public List<AppLanguage> AvailableLanguages
        {
            get
            {
                if (_availableLanguages == null)
                {
                    _availableLanguages = new List<AppLanguage>();

                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "zh-CN",
                                                    Caption = "中文(简体)",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/China.png"
                                                });

                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "zh-CHT",
                                                    Caption = "中文(繁體)",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/China.png"
                                                });

                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "cs-CZ",
                                                    Caption = "Čeština",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/czech.png"
                                                });

                    _availableLanguages.Add(new AppLanguage()
                                      {
                                          Key = "da-DK",
                                          Caption = "Nederlands",
                                          FlagURL = @"/HelperLib;Component/Resources/Images/Flags/Dutch.png"
                                      });

                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "en-US",
                                                    Caption = "English",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/uk.png"
                                                });
                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "fr-FR",
                                                    Caption = "Français",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/France.png"
                                                });

                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "de-DE",
                                                    Caption = "Deutsch",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/german.png"
                                                });
                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "hu-HU",
                                                    Caption = "Magyar",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/Hungary.png"
                                                });

                    _availableLanguages.Add(new AppLanguage()
                                            {
                                                Key = "it-IT",
                                                Caption = "Italian",
                                                FlagURL = @"/HelperLib;Component/Resources/Images/Flags/Italy.png"
                                            });

                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "ja-JP",
                                                    Caption = "日本語",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/Japan.png"
                                                });

                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "ko-KR",
                                                    Caption = "한국어",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/korean.png"
                                                });

                    _availableLanguages.Add(new AppLanguage()
                                               {
                                                   Key = "pl-PL",
                                                   Caption = "polski",
                                                   FlagURL = @"/HelperLib;Component/Resources/Images/Flags/Polish.png"
                                               });

                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "pt-PT",
                                                    Caption = "Português",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/Portugal.png"
                                                });

                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "ru-RU",
                                                    Caption = "Русский",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/russian.png"
                                                });
                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "es-ES",
                                                    Caption = "Español",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/spanish.png"
                                                });

                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "sv-SE",
                                                    Caption = "Svenska",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/Swedish.png"
                                                });

                    _availableLanguages.Add(new AppLanguage()
                                                {
                                                    Key = "tr-TR",
                                                    Caption = "Türkçe",
                                                    FlagURL = @"/HelperLib;Component/Resources/Images/Flags/turkey.png"
                                                });
                }

                return _availableLanguages;
            }
        }

        public AppLanguage CurrentLanguage
        {
            get
            {
                return _currentLanguage;
            }
        }
        /// <summary>
        /// The application type is stored first, so it is set even if language start-up fails. A
        /// failed language setup returns false before crash reporting is initialized and before the
        /// start message is logged. Assembly.GetCallingAssembly names the assembly whose code
        /// called Initialize.
        /// </summary>
        public bool Initialize(DPApplicationType appType)
        {
            _applicationType = appType;

            bool bRet = InitializeLanguage();
            if (!bRet)
            {
                return false;
            }

            CrashReportMsgEvent.Default.Initialize();

            ExceptionHandler.LogErrInfo(string.Format("{0} started\r\n{1}", appType, Assembly.GetCallingAssembly().Location));

            return true;
        }

        private bool InitializeLanguage()
        {
            try
            {
                // The stored setting must match a Key in AvailableLanguages; otherwise the
                // exception is reported and false is returned without changing the culture. On
                // success the current thread's culture, its UI culture and the string resources
                // switch to that language. Only this thread changes; threads already running keep
                // their culture.
                string langStr = ReadLangSetting();

                _currentLanguage = AvailableLanguages.Where(p => p.Key == langStr).FirstOrDefault();

                if (_currentLanguage == null)
                {
                    throw new Exception("Error Language Setting.");
                }

                // Raised before the cultures change, so a handler that formats text at once still
                // sees the old culture.
                SendPropertyChanged("CurrentLanguage");

                CultureInfo ci = new CultureInfo(langStr);

                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;
                DPPStrings.Properties.Resources.Culture = ci;

                HelpProvider.HelpFileFolder = GetHelpFileFolder(langStr, ci);

                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return false;
            }
        }

        private static string ReadLangSetting()
        {
            string langStr = string.Empty;
            try
            {
                // A missing stored value means "en-US"; a read failure also falls back to "en-US"
                // and is reported.
                object value = DPReg.GetRegValue(null, "CurrentLanguage");
                langStr = value != null ? value.ToString() : "en-US";
            }
            catch (Exception ex)
            {
                langStr = "en-US";
                ExceptionHandler.ThrowException(ex);
            }
            return langStr;
        }

        private static string GetHelpFileFolder(string langStr, CultureInfo ci)
        {
            // For the four listed languages the folder is named after the parent neutral culture,
            // so "de-DE" gives "de"; every other language uses the full setting, such as "ja-JP".
            if (string.Equals(langStr, "zh-CN", StringComparison.CurrentCultureIgnoreCase) ||
                string.Equals(langStr, "de-DE", StringComparison.CurrentCultureIgnoreCase) ||
                string.Equals(langStr, "es-ES", StringComparison.CurrentCultureIgnoreCase) ||
                string.Equals(langStr, "fr-FR", StringComparison.CurrentCultureIgnoreCase))
            {
                return ci.Parent.Name;
            }

            return langStr;
        }

        private List<AppLanguage> _availableLanguages;
        private AppLanguage _currentLanguage;

        #endregion Language

        #region 数据类型转换

        /// <summary>
        /// Created on the first read of Current and then reused.
        /// </summary>
        private static DPApplication _current = null;
        /// <summary>
        /// 数据胶路方法或者属性等需要用到全局变量，使用该属性返回当前应用程序实例
        /// </summary>
        public static DPApplication Current
        {
            get
            {
                if (_current == null)
                {
                    _current = new DPApplication();
                }

                return _current;
            }
        }

        private string _statusInformation = string.Empty;
        /// <summary>
        /// 状态信息
        /// </summary>
        public string StatusInformation
        {
            get
            {
                return _statusInformation;
            }
            set
            {
                // Raises the change only when the text really changes, compared with the current
                // culture.
                if (!string.Equals(_statusInformation, value, StringComparison.CurrentCulture))
                {
                    _statusInformation = value;
                    SendPropertyChanged("StatusInformation");
                }
            }
        }

        public static CultureInfo DefaultCultureInfo
        {
            get
            {
                return _defaultCultureInfo; //设备区域信息
            }
        }

        private static CultureInfo _defaultCultureInfo = CultureInfo.CreateSpecificCulture("en-US");


        /// <summary>
        /// 将字符串转换为整数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int? ToInt(string str)
        {
            // Returns null on failure instead of throwing. NumberStyles.Any under en-US reads
            // "1,234" as 1234 and "12.0" as 12.
            int result;
            if (Int32.TryParse(str, NumberStyles.Any, DefaultCultureInfo, out result))
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 将字符串转换为长整数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static long? ToLong(string str)
        {
            // Same rules as ToInt, over the Int64 range.
            long result;
            if (Int64.TryParse(str, NumberStyles.Any, DefaultCultureInfo, out result))
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 将字符串转换为浮点数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static double? ToDouble(string str)
        {
            // en-US parsing: "2.5e3" gives 2500, while "2,5" is read as 25 because ',' is the
            // grouping separator.
            double result;
            if (Double.TryParse(str, NumberStyles.Any, DefaultCultureInfo, out result))
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 根据当前界面本地化设置转换成数值.
        /// </summary>
        /// <param DateType="str"></param>
        /// <returns></returns>
        public static double? UIToDouble(string str)
        {
            // Parses with the current UI culture, which InitializeLanguage sets from the chosen
            // language; under de-DE, "2,5" gives 2.5.
            double result;
            if (Double.TryParse(str, NumberStyles.Any, CultureInfo.CurrentUICulture, out result))
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 将字符串转换为Thickness表示值
        /// </summary>
        /// <param name="thicknessStr"></param>
        /// <returns></returns>
        public static Thickness ToUIThicknessValue(string thicknessStr)
        {
            // 根据小数点分隔符获取Thickness参数
            Thickness thicknessValue = new Thickness();
            //
            String strNumberSeparator = CultureInfo.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;
            // 分隔符为":"
            string[] arrStrThickness = Regex.Split(thicknessStr, @":");


            // Parts split on ':' are read like the XAML thickness shorthand: one part sets all
            // sides ("5"), two set left and right, then top and bottom ("1:2"), and four set left,
            // top, right and bottom ("1:2:3:4"); any other count gives zero thickness. A part is
            // used only if IsDoubleValue accepts it under en-US, and it is then converted with
            // UIToDouble under the UI culture; a rejected part leaves its side at 0.
            if (arrStrThickness.Length == 4)
            {
                if (IsDoubleValue(arrStrThickness[0]))
                    thicknessValue.Left = (double)UIToDouble(arrStrThickness[0]);

                if (IsDoubleValue(arrStrThickness[1]))
                    thicknessValue.Top = (double)UIToDouble(arrStrThickness[1]);

                if (IsDoubleValue(arrStrThickness[2]))
                    thicknessValue.Right = (double)UIToDouble(arrStrThickness[2]);

                if (IsDoubleValue(arrStrThickness[3]))
                    thicknessValue.Bottom = (double)UIToDouble(arrStrThickness[3]);
            }
            else if (arrStrThickness.Length == 1)
            {
                if (IsDoubleValue(arrStrThickness[0]))
                {
                    double v = (double)UIToDouble(arrStrThickness[0]);
                    thicknessValue.Left = v;
                    thicknessValue.Top = v;
                    thicknessValue.Right = v;
                    thicknessValue.Bottom = v;
                }
            }
            else if (arrStrThickness.Length == 2)
            {
                if (IsDoubleValue(arrStrThickness[0]))
                {
                    double v = (double)UIToDouble(arrStrThickness[0]);
                    thicknessValue.Left = v;
                    thicknessValue.Right = v;
                }
                if (IsDoubleValue(arrStrThickness[1]))
                {
                    double v = (double)UIToDouble(arrStrThickness[1]);
                    thicknessValue.Top = v;
                    thicknessValue.Bottom = v;
                }
            }

            return thicknessValue;
        }

        /// <summary>
        /// 判断字符串是否为Thickness值
        /// </summary>
        /// <param name="numStr"></param>
        /// <returns></returns>
        public static bool isThicknessValue(string numStr)
        {
            // Builds a pattern around the UI culture's currency decimal separator, escaped with a
            // backslash, that accepts up to four colon-separated parts, each an optional '+',
            // digits and at most one separator. Any other sign fails, so "-1" is rejected, and
            // since every digit group is optional an empty string matches.
            string strNumberSeparator = CultureInfo.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;

            string reStr = @"^([+]?\d*\" + strNumberSeparator + @"?\d*|[+]?\d*\" + strNumberSeparator + @"?\d*\:?\d*\" + strNumberSeparator + @"?\d*|[+]?\d*\" + strNumberSeparator + @"?\d*\:?\d*\" + strNumberSeparator + @"?\d*\:?\d*\" + strNumberSeparator + @"?\d*\:?\d*\" + strNumberSeparator + @"?\d*)$"; //正则表达式

            //^([+]?\d*\.?\d*|[+]?\d*\.?\d*\:?\d*\.?\d*|[+]?\d*\.?\d*\:?\d*\.?\d*\:?\d*\.?\d*\:?\d*\.?\d*)$

            Regex thicknessRex = new Regex(reStr);

            if (thicknessRex.IsMatch(numStr))
            {
                return true;
            }
            else
            {
                return false;
            }


        }


        #endregion 数据类型转换

        #region 分析图

        private static List<ChartTypeMetadata> _chartTypeList = null;
        public static List<ChartTypeMetadata> ChartTypeList
        {
            get
            {
                if (_chartTypeList == null)
                {
                    // Built once on first read and shared by all callers. Each entry ties a chart
                    // type to the report area it can appear in, how it is hosted and which kind of
                    // data source it needs; CanChartTypeUseInDataSourceType reads the last of
                    // these. Lookups take the first entry for a chart type.
                    _chartTypeList = new List<ChartTypeMetadata>();

                    // 分析图
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.RunChart, ChartTypeArea.Both, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.IndividualChart, ChartTypeArea.ChartReport, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.SubgroupChart, ChartTypeArea.ChartReport, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.HistogramChart, ChartTypeArea.Both, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.CumulativeProbabilityChart, ChartTypeArea.ChartReport, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.ATTTestChart, ChartTypeArea.ChartReport, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.TargetIndividualChart, ChartTypeArea.Both, ChartHostMode.SingleGrid, ChartDataSourceType.FeatureOrDimension));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.TargetGroupChart, ChartTypeArea.ChartReport, ChartHostMode.MergedGrid, ChartDataSourceType.FeatureOrDimension));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.ParetoVariableChart, ChartTypeArea.ChartReport, ChartHostMode.MergedGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.Pareto6SigmaChart, ChartTypeArea.Both, ChartHostMode.MergedGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.BarWhiskerChart, ChartTypeArea.ChartReport, ChartHostMode.MergedGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.MultiChart, ChartTypeArea.ChartReport, ChartHostMode.AssignedTemplate, ChartDataSourceType.Variable));

                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.NormalVariableType1, ChartTypeArea.CadReport, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.NormalVariableType2, ChartTypeArea.CadReport, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.NormalVariableType3, ChartTypeArea.CadReport, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.SummaryColumnChart, ChartTypeArea.Both, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.MultiDeviationLabel, ChartTypeArea.CadReport, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.StatisticsAndCapabilityChart, ChartTypeArea.ChartReport, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.ProcessReport, ChartTypeArea.ChartReport, ChartHostMode.AssignedTemplate, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.MultiRunChart, ChartTypeArea.ChartReport, ChartHostMode.MergedGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.SingleDeviationLabel, ChartTypeArea.CadReport, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));

                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.NormalFeatureType1, ChartTypeArea.CadReport, ChartHostMode.SingleGrid, ChartDataSourceType.FeatureOrDimension));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.NormalFeatureType2, ChartTypeArea.CadReport, ChartHostMode.SingleGrid, ChartDataSourceType.FeatureOrDimension));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.NormalFeatureType3, ChartTypeArea.CadReport, ChartHostMode.SingleGrid, ChartDataSourceType.FeatureOrDimension));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.QualifiedRateChart, ChartTypeArea.ChartReport, ChartHostMode.MergedGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.QualifiedRateIndividualChart, ChartTypeArea.ChartReport, ChartHostMode.MergedGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.MultiDeviationColumnChart, ChartTypeArea.Both, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.CustomLabel, ChartTypeArea.CadReport, ChartHostMode.SingleGrid, ChartDataSourceType.Both));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.RightFirstTimeChart, ChartTypeArea.ChartReport, ChartHostMode.MergedGrid, ChartDataSourceType.Both));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.ProfilePointChart, ChartTypeArea.CadReport, ChartHostMode.SingleGrid, ChartDataSourceType.FeatureOrDimension));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.NGDetailsChart, ChartTypeArea.ChartReport, ChartHostMode.MergedGrid, ChartDataSourceType.Both));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.DorberioDeviationChart, ChartTypeArea.ChartReport, ChartHostMode.MergedGrid, ChartDataSourceType.Both));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.MeasurementDeviationChart, ChartTypeArea.ChartReport, ChartHostMode.AssignedTemplate, ChartDataSourceType.Both));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.DeviationColumnChart, ChartTypeArea.Both, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.ColumnChart, ChartTypeArea.Both, ChartHostMode.SingleGrid, ChartDataSourceType.Variable));
                    _chartTypeList.Add(new ChartTypeMetadata(SPCChartType.AssemblyQualifiedRateChart, ChartTypeArea.ChartReport, ChartHostMode.SingleGrid, ChartDataSourceType.Both));
                }

                return _chartTypeList;
            }
        }

        public static bool CanChartTypeUseInDataSourceType(SPCChartType chartType, DatasourceTypes dsType)
        {
            // A chart type without an entry is refused. Variable charts accept
            // DatasourceTypes.None and Dimension_Variable, feature-or-dimension charts accept
            // Feature and Dimension, and Both accepts anything: HistogramChart with a Feature
            // source gives false, while TargetIndividualChart with it gives true.
            ChartTypeMetadata typeMetadata = ChartTypeList.Where(p => p.ChartType == chartType).FirstOrDefault();

            if (typeMetadata == null)
            {
                return false;
            }

            if (typeMetadata.ChartDataSourceType == ChartDataSourceType.Variable)
            {
                if (dsType == DatasourceTypes.None || dsType == DatasourceTypes.Dimension_Variable)
                {
                    return true;
                }

                return false;
            }
            else if (typeMetadata.ChartDataSourceType == ChartDataSourceType.FeatureOrDimension)
            {
                if (dsType == DatasourceTypes.Feature || dsType == DatasourceTypes.Dimension)
                {
                    return true;
                }

                return false;
            }
            else if (typeMetadata.ChartDataSourceType == ChartDataSourceType.Both)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region 字符串处理

        /// <summary>
        /// 根据指定的分隔符分割字符串
        /// </summary>
        /// <param name="source"></param>
        /// <param name="isClearEmptyValue">是否移除空字符串</param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static List<string> GetSplitStrings(string source, bool isClearEmptyValue, params char[] separator)
        {
            // A null or empty source gives an empty list. With ';' as the separator, "a;;b" gives
            // ["a", "b"] when clearing and ["a", "", "b"] otherwise. With no separator characters,
            // String.Split splits on white space.
            List<string> result = new List<string>();
            if (!string.IsNullOrEmpty(source))
            {
                string[] strs = source.Split(separator);

                if (isClearEmptyValue)
                {
                    result = strs.Where(p => !string.IsNullOrEmpty(p)).ToList();
                }
                else
                {
                    result = strs.ToList();
                }
            }

            return result;
        }

        /// <summary>
        /// 将待检测名称中首字母大写的字符前加一个空格
        /// </summary>
        /// <param DateType="name"></param>
        /// <returns></returns>
        public static string ConvertStringByCapitalChar(string name)
        {
            // Inserts a space before an ASCII capital that follows a non-capital, so runs of
            // capitals stay together: "MaxValueCPK" gives "Max Value CPK" and "ABCDef" is
            // unchanged. isMoreChar starts true, so a leading capital gets no space; digits count
            // as non-capitals, so "Chart2D" gives "Chart2 D".
            StringBuilder sb = new StringBuilder();
            char[] chars = name.ToCharArray();
            bool isMoreChar = true;
            foreach (char item in chars)
            {
                if (Regex.IsMatch(item.ToString(), "[A-Z]"))
                {
                    if (!isMoreChar)
                    {
                        sb.Append(' ');
                    }
                    isMoreChar = true;
                }
                else
                {
                    isMoreChar = false;
                }

                sb.Append(item);
            }

            return sb.ToString();
        }

        public static List<string[]> ReadCSV(string filePathName)
        {
            // Reads UTF-8 lines, skips empty ones and splits each line on every comma with no
            // quote handling, so the line a,"b,c" gives three fields; rows may have different
            // lengths. The reader is closed after the last line.
            List<string[]> dataList = new List<string[]>();
            StreamReader sr1 = new StreamReader(filePathName, System.Text.Encoding.UTF8);
            string nextLine = "";
            while (nextLine != null)
            {
                nextLine = sr1.ReadLine();
                if (nextLine != null && nextLine.Length > 0)
                    dataList.Add(nextLine.Split(','));
            }
            sr1.Close();

            return dataList;
        }
        #endregion

        #region 公差

        /// <summary>
        /// 获取上公差
        /// </summary>
        /// <param name="nominal">理论值</param>
        /// <param name="upperTolerance">+tol 名义上公差</param>
        /// <param name="lowerTolerance">-tol 名义下公差</param>
        /// <param name="percentage">例如：如果没有选择有效,那么百分比置为1,选择有效截断的情况下,默认为PMD值</param>
        /// <returns></returns>
        public static double? GetUSL(double? nominal, double? upperTolerance, double? lowerTolerance, double percentage = 1)
        {
            double? effectiveUSL;
            // Adds the effective upper tolerance from GetUpperTolerance to the nominal. A null
            // nominal or upper tolerance makes the result null, while a null lower tolerance only
            // rules out the re-centred case. Example: nominal 10, tolerances +0.5 and −0.3,
            // percentage 0.8 gives 10 + 0.4 = 10.4.
            effectiveUSL = nominal + GetUpperTolerance(upperTolerance, lowerTolerance, percentage);

            return effectiveUSL;
        }

        /// <summary>
        /// 根据公差截断百分比获取下公差
        /// </summary>
        /// <param name="nominal">理论值</param>
        /// <param name="upperTolerance">+tol 名义上公差</param>
        /// <param name="lowerTolerance">-tol 名义下公差</param>
        /// <param name="percentage">例如：如果没有选择有效,那么百分比置为1,选择有效截断的情况下,默认为PMD值</param>
        /// <returns></returns>
        public static double? GetLSL(double? nominal, double? upperTolerance, double? lowerTolerance, double percentage = 1)
        {
            double? effectiveLSL;
            // Same as GetUSL but with GetLowerTolerance: nominal 10, +0.5 and −0.3, percentage 0.8
            // gives 10 − 0.24 = 9.76.
            effectiveLSL = nominal + GetLowerTolerance(upperTolerance, lowerTolerance, percentage);

            return effectiveLSL;
        }

        /// <summary>
        /// 根据公差截断百分比和上下公差获取Upper Tolerance
        /// </summary>
        /// <param name="upperTolerance">+tol 名义上公差</param>
        /// <param name="lowerTolerance">-tol 名义下公差</param>
        /// <param name="percentage">例如：如果没有选择有效,那么百分比置为1,选择有效截断的情况下,默认为PMD值</param>
        /// <returns></returns>
        public static double? GetUpperTolerance(double? upperTolerance, double? lowerTolerance, double percentage = 1)
        {
            double? effectiveUpperTolerance;
            // Scales the upper tolerance by percentage, unless both tolerances are set and upper −
            // lower < upper, which in effect means the lower tolerance is positive. In that case
            // the zone is re-centred: mid = (upper + lower)/2, half-width = (upper −
            // lower)·percentage/2, and the result is mid + half-width. Example: +0.5 and +0.1 at
            // 0.5 give mid 0.3, half-width 0.1 and a result of 0.4; at 1 it stays 0.5.
            effectiveUpperTolerance = upperTolerance * percentage;
            double? effectiveNominal;
            double? effectiveTolerance;

            if (((upperTolerance - lowerTolerance) < upperTolerance) && upperTolerance.HasValue && lowerTolerance.HasValue)
            {
                effectiveNominal = (upperTolerance + lowerTolerance) / 2;
                effectiveTolerance = (upperTolerance - lowerTolerance) * percentage / 2;
                effectiveUpperTolerance = effectiveNominal + effectiveTolerance;
            }

            return effectiveUpperTolerance;
        }

        /// <summary>
        /// 根据公差截断百分比和上下公差获取Lower Tolerance
        /// </summary>
        /// <param name="upperTolerance">+tol 名义上公差</param>
        /// <param name="lowerTolerance">-tol 名义下公差</param>
        /// <param name="percentage">例如：如果没有选择有效,那么百分比置为1,选择有效截断的情况下,默认为PMD值</param>
        /// <returns></returns>
        public static double? GetLowerTolerance(double? upperTolerance, double? lowerTolerance, double percentage = 1)
        {
            double? effectiveLowerTolerance;
            // Mirror of GetUpperTolerance that returns mid − half-width in the re-centred case, so
            // +0.5 and +0.1 at 0.5 give 0.2; otherwise it returns lowerTolerance · percentage, so
            // −0.3 at 0.8 gives −0.24.
            effectiveLowerTolerance = lowerTolerance * percentage;
            double? effectiveNominal;
            double? effectiveTolerance;

            if (((upperTolerance - lowerTolerance) < upperTolerance) && upperTolerance.HasValue && lowerTolerance.HasValue)
            {
                effectiveNominal = (upperTolerance + lowerTolerance) / 2;
                effectiveTolerance = (upperTolerance - lowerTolerance) * percentage / 2;
                effectiveLowerTolerance = effectiveNominal - effectiveTolerance;
            }
            return effectiveLowerTolerance;
        }


        /// <summary>
        /// 返回理论值(二维)
        /// </summary>
        /// <param name="nominal"></param>
        /// <param name="upperTolerance"></param>
        /// <param name="lowerTolerance"></param>
        /// <returns></returns>
        public static double? GetNominalEx(double? nominal, double? upperTolerance, double? lowerTolerance)
        {
            // Under the same condition it moves the nominal to the middle of the zone, so nominal
            // 10 with +0.5 and +0.1 gives 10.3; otherwise the nominal is returned unchanged.
            // GetUpperToleranceEx and GetLowerToleranceEx then give a symmetric ± half-width about
            // that point.
            double? effectiveNominal = nominal;

            if ((upperTolerance - lowerTolerance) < upperTolerance && upperTolerance.HasValue && lowerTolerance.HasValue)
            {
                effectiveNominal = nominal + ((upperTolerance + lowerTolerance) / 2);
            }

            return effectiveNominal;
        }


        /// <summary>
        /// 获取上公差(二维 包括位置度)
        /// </summary>
        /// <param name="upperTolerance">+tol 名义上公差</param>
        /// <param name="lowerTolerance">-tol 名义下公差</param>
        /// <param name="percentage">例如：如果没有选择有效,那么百分比置为1,选择有效截断的情况下,默认为PMD值</param>
        /// <returns></returns>
        public static double? GetUpperToleranceEx(double? upperTolerance, double? lowerTolerance, double percentage = 1)
        {
            double? effectiveUpperTolerance;
            // In the re-centred case it returns only the half-width, (0.5 − 0.1)·1/2 = 0.2,
            // measured from the shifted nominal of GetNominalEx; otherwise it returns the scaled
            // upper tolerance.
            effectiveUpperTolerance = upperTolerance * percentage;

            if ((upperTolerance - lowerTolerance) < upperTolerance && upperTolerance.HasValue && lowerTolerance.HasValue)
            {
                effectiveUpperTolerance = ((upperTolerance - lowerTolerance) * percentage) / 2;
            }

            return effectiveUpperTolerance;
        }

        /// <summary>
        /// 获取下公差(二维 包括位置度)
        /// </summary>
        /// <param name="upperTolerance"></param>
        /// <param name="lowerTolerance"></param>
        /// <param name="percentage"></param>
        /// <returns></returns>
        public static double? GetLowerToleranceEx(double? upperTolerance, double? lowerTolerance, double percentage = 1)
        {
            double? effectiveLowerTolerance;
            // In the re-centred case it returns the negative half-width, (0.1 − 0.5)·1/2 = −0.2;
            // otherwise it returns the scaled lower tolerance.
            effectiveLowerTolerance = lowerTolerance * percentage;

            if ((upperTolerance - lowerTolerance) < upperTolerance && upperTolerance.HasValue && lowerTolerance.HasValue)
            {
                effectiveLowerTolerance = ((lowerTolerance - upperTolerance) * percentage) / 2;
            }

            return effectiveLowerTolerance;
        }
        #endregion

        #region Color and Brush

        /// <summary>
        /// 颜色转换为颜色画刷
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Brush ColorToBrush(Color color)
        {
            return new SolidColorBrush(color);
        }

        /// <summary>
        /// 画刷转化为颜色
        /// </summary>
        /// <param name="brush"></param>
        /// <returns></returns>
        public static Color BrushToColor(Brush brush)
        {
            // Control: Border.BorderBrush
            if (brush is SolidColorBrush)
            {
                // Only a solid brush has a single color; gradients, image brushes and null all
                // give Transparent.
                return (brush as SolidColorBrush).Color;
            }

            // 没有设定
            return Colors.Transparent;
        }
        #endregion

        #region Math

        //判断数值是否为非0
        public static bool IsNotZero(double? value)
        {
            return !IsZero(value);
        }

        //判断数值是否为0.取负0.0000000001到0.000000001.
        public static bool IsZero(double? value)
        {
            // Uses an absolute tolerance of 1e-10, and null counts as zero, so IsZero(null) is
            // true and IsNotZero(null) is false. NaN is not zero because any comparison with NaN
            // is false.
            return Math.Abs(value ?? 0.0) <= 1e-10;
        }

        //获取数值的符号,-1,0,1
        public static int Sign(double value)
        {
            // NaN fails both comparisons and gives 0.
            if (value > 0)
                return 1;

            if (value < 0)
                return -1;

            return 0;
        }

        //计算数值的小数位数
        public static int GetDecimals(double value)
        {
            // Multiplies by 10 until the fractional part is within 1e-10 of zero: 1.25 becomes
            // 12.5 after one step and 125 after two, giving 2.
            int i = 0;
            while (IsNotZero(value % 1))
            {
                value *= 10;
                i++;
            }

            return i;
        }

        //返回数值(字符串)
        public static string GetValueString(double? value)
        {
            // Takes the number of decimals from RegDecimals in SystemOptions, which must have a
            // value.
            return GetValueString(value, SystemOptions.Current.SystemGeneralParams.RegDecimals.Value);
        }

        //返回数值(字符串)
        public static string GetValueString(double? value, int decimals)
        {
            // Null and NaN give an empty string. Otherwise the "N" format under the current
            // culture adds grouping, so 1234.567 with 2 decimals gives "1,234.57" under en-US.
            if (value == null || double.IsNaN((double)value))
                return string.Empty;
            return string.Format("{0:N" + decimals.ToString() + "}", value);
        }

        public static void swap<T>(ref T v1, ref T v2)
        {
            T tmp = v1;
            v1 = v2;
            v2 = tmp;
        }
        #endregion

        #region SPC
        public static double ComputeCP(double usl, double lsl, double std_dev) // standard deviation 标准偏差
        {
            // Cp = (USL − LSL) / 6σ. An inverted or empty zone, or a σ within 1e-10 of zero, gives
            // NaN. Example: USL 10.3, LSL 9.7 and σ 0.05 give 0.6/0.3 = 2.
            bool bIsFine = usl > lsl && IsNotZero(std_dev);
            if (!bIsFine) return double.NaN;

            return (usl - lsl) / (6 * std_dev);
        }

        public static double ComputeCPK(double usl, double lsl, double std_dev, double nominal, double mean)
        {
            // Takes the smaller of the two one-sided indices, each the distance from the mean to a
            // limit over 3σ. Example: with the limits above and a mean of 10.1, CPL = 0.4/0.15 ≈
            // 2.67 and CPU = 0.2/0.15 ≈ 1.33, so the result is 1.33.
            bool bIsFine = usl > lsl && IsNotZero(std_dev);
            if (!bIsFine) return double.NaN;

            // l - lower 
            double cpl = (mean - lsl) / (3 * std_dev);
            // u - upper
            double cpu = (usl - mean) / (3 * std_dev);
            // When LSL and the nominal are both exactly zero only CPU is used, so a zero lower
            // limit does not enter the index.
            if ((lsl - nominal == 0) && (nominal == 0)) return cpu;
            return Math.Min(cpl, cpu);
        }
        #endregion

        public static T GetVisualChild<T>(DependencyObject parent) where T : Visual
        {
            // Depth-first search of the visual tree below parent, not counting parent itself. Each
            // child is tested, then its own subtree before the next sibling, and the first match
            // ends the search; null means no match.
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

        #region Template

        // 模板选择顺序：
        // 1 当指定模板可用的情况下，首选使用指定模板
        // 2 客户化的模板
        // 3 标准的模板

        public static int GetSelectedIndex(ComboBox box, string strToCompare)
        {
            // Every item must be a ComboBoxItem with a non-null Tag, or the cast or ToString
            // throws. Tags are compared with strToCompare ignoring case; the first match wins, and
            // -1 means none matched.
            for (int i = 0; i < box.Items.Count; i++)
            {
                if (String.Compare(((ComboBoxItem)box.Items[i]).Tag.ToString(), strToCompare, true) == 0) // ignoreCase
                {
                    return i;
                }
            }

            return -1;
        }
        #endregion


        public static bool IsPrinterInstalled(string printerName, string downloadAddress, bool setAsDefault)
        {
            // Only local print queues are considered, and names must match exactly, case included.
            // When the printer is absent, the localized warning names the printer and where to get
            // it, and false is returned. setAsDefault starts the printer UI helper to set the
            // default without waiting for it, so the change may take effect after this returns.
            LocalPrintServer lps = new LocalPrintServer();
            PrintQueueCollection pQueCollec = lps.GetPrintQueues(new EnumeratedPrintQueueTypes[] { EnumeratedPrintQueueTypes.Local });


            //检查打印机使用次数
            int printCount = pQueCollec.Where(p => p.Name == printerName).Count();

            //说明没有Evolve打印机安装
            if (printCount == 0)
            {
                //Evolve打印机未安装，打印导致失败.
                //下载.
                ExceptionHandler.ThrowException(string.Format(GetAppResource("strUninstallWarning"), printerName, downloadAddress),true);
                return false;
            }

            //设置为默认打印机
            if (setAsDefault)
            {
                Process.Start("RunDLL32.exe", string.Format("printui.dll,PrintUIEntry /y /n\"{0}\"", printerName));
            }

            return true;
        }

        /// <summary>
        /// 判断字符串是否全角
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsFullWidthChar(char c)
        {
            // Counts bytes in the system's default ANSI code page, so the answer depends on that
            // page. Under a double-byte page, such as those for Chinese or Japanese, wide
            // characters take two bytes; under a single-byte page every character takes one byte
            // and this returns false.
            return Encoding.Default.GetByteCount(c.ToString()) == 2;
        }

        /// <summary>
        /// 复制元素到剪切板
        /// 以图片方式复制，图片分辨率可以指定
        /// </summary>
        /// <param name="copyTarget"></param>
        /// <param name="width">copyTarget.ActualWidth单位</param>
        /// <param name="height">copyTarget.ActualHeight单位</param>
        public static void CopyFrameworkElementToClipboard(FrameworkElement copyTarget, double width, double height)
        {
            // Null targets are ignored. SetDataObject with one argument does not keep the data on
            // the clipboard after the application exits.
            if (copyTarget == null)
            {
                return;
            }

            Clipboard.SetDataObject(CopyFrameworkElementToBitmap(copyTarget, width, height));
        }

        public static Bitmap CopyFrameworkElementToBitmap(FrameworkElement copyTarget, double width, double height)
        {
            if (copyTarget == null)
            {
                // A null target gives a blank bitmap of the requested size.
                return new Bitmap((int)width, (int)height);
            }

            Bitmap bitmap;
            using (MemoryStream stream = CopyFrameworkElementToMemoryStream(copyTarget, width, height, new BmpBitmapEncoder()))
            {
                // The stream is rewound because saving leaves it at its end. A GDI+ bitmap built
                // on a stream needs that stream to stay open, so the pixels are copied into a
                // second Bitmap before the stream is disposed.
                stream.Position = 0;
                using (Bitmap streamBitmap = new Bitmap(stream))
                {
                    bitmap = new Bitmap(streamBitmap);
                }
            }

            return bitmap;
        }

        public static MemoryStream CopyFrameworkElementToMemoryStream(FrameworkElement copyTarget, double width, double height, BitmapEncoder enc)
        {
            // Measures the element at scale 1 by putting in an identity LayoutTransform, then
            // applies a scale of natural size over requested size and renders into a width ×
            // height bitmap whose DPI is 96 × requested ÷ natural. Example: a 200 × 100 element
            // asked for at 400 × 200 gets scale 0.5 and 192 DPI. The original transform is
            // restored before returning, and the stream is left positioned at its end.
            Transform xform = copyTarget.LayoutTransform;
            copyTarget.LayoutTransform = new ScaleTransform(1, 1);
            copyTarget.UpdateLayout();
            double targetHeight = copyTarget.ActualHeight;
            double targetWidth = copyTarget.ActualWidth;

            copyTarget.LayoutTransform = new ScaleTransform(targetWidth / width, targetHeight / height);
            copyTarget.UpdateLayout();

            RenderTargetBitmap bmp = new RenderTargetBitmap((int)width, (int)height, 96 * width / targetWidth, 96 * height / targetHeight, PixelFormats.Default);
            bmp.Render(copyTarget);
            MemoryStream mstream = new MemoryStream();
            enc.Frames.Add(BitmapFrame.Create(bmp));
            enc.Save(mstream);

            copyTarget.LayoutTransform = xform;
            copyTarget.UpdateLayout();

            return mstream;
        }

        #region XML

        private DataTemplate CreateTVIHeaderTemplate(string content)
        {
            // Writes the template as XAML and parses it with XamlReader, putting a small blue
            // ellipse before the text. content becomes an attribute value, so text that begins
            // with '{' is read by XAML as a markup extension.
            XNamespace xmlns = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            XElement dt =
                new XElement(xmlns + "DataTemplate",
                    new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                            new XElement(xmlns + "StackPanel", new XAttribute("Orientation", "Horizontal"),
                                new XElement(xmlns + "Ellipse",
                                    new XAttribute("Height", "7"),
                                    new XAttribute("Width", "7"),
                                    new XAttribute("Fill", "Blue"),
                                    new XAttribute("Margin", "0,0,2,0")),
                                new XElement(xmlns + "TextBlock", new XAttribute("Text", content)))
                                    );
            XmlReader r = dt.CreateReader();
            return XamlReader.Load(r) as DataTemplate;
        }

        private DataTemplate CreateTVIDataTemplate()
        {
            // A check box whose label and check state bind by name to Dimension_Variable_Name and
            // IsSelected on the item; an item without them shows a blank label and an unchecked
            // box, because failed bindings give no value.
            XNamespace xmlns = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            XElement dt =
                new XElement(xmlns + "DataTemplate",
                    new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                            new XElement(xmlns + "CheckBox",
                                new XAttribute("Content", "{Binding Path=Dimension_Variable_Name}"),
                                new XAttribute("IsChecked", "{Binding Path=IsSelected}")
                                )
                    );
            XmlReader r = dt.CreateReader();
            return XamlReader.Load(r) as DataTemplate;
        }
        #endregion

        #region ContextMenu

        public static void AddCommandsToContextMenu(List<DPCommand> commands, ItemCollection menuItems)
        {
            // Null or empty lists add nothing. If the menu already has items, a separator comes
            // first so this group stands apart. DPCommand.Separator is recognised by reference, so
            // only that instance becomes a separator.
            if (commands == null || commands.Count() == 0)
            {
                return;
            }

            if (menuItems.Count > 0)
            {
                menuItems.Add(new Separator());
            }

            foreach (var item in commands)
            {
                if (object.ReferenceEquals(item, DPCommand.Separator))
                {
                    menuItems.Add(new Separator());
                    continue;
                }

                // IsEnabled is the negation of IsDisabled. When a Command is set below, WPF also
                // disables the item while the command cannot execute.
                MenuItem menuItem = new MenuItem()
                {
                    Header = item.Caption,
                    CommandTarget = item.CommandTarget,
                    CommandParameter = item.CommandParameter,
                    IsChecked = item.IsChecked,
                    IsEnabled = !item.IsDisabled
                };

                if (item.Command != null)
                {
                    menuItem.Command = item.Command;
                }

                if (item.Click != null)
                {
                    menuItem.Click += item.Click;
                }

                if (!string.IsNullOrEmpty(item.IconURL))
                {
                    // Icons are 20 units high and load from IconURL as a relative or absolute URI.
                    menuItem.Icon = new System.Windows.Controls.Image()
                    {
                        Height = 20,
                        Source = new BitmapImage(new Uri(item.IconURL, UriKind.RelativeOrAbsolute))
                    };
                }

                if (item.SubCommands != null && item.SubCommands.Count() > 0)
                {
                    // Sub-commands are added recursively into this item's own Items. That
                    // collection is still empty here, so the sub-menu gets no leading separator.
                    AddCommandsToContextMenu(item.SubCommands, menuItem.Items);
                }

                menuItems.Add(menuItem);
            }
        }

        #endregion ContextMenu

        /// <summary>
        /// Enum.Parse accepts names, comma-separated flag names and numeric text, ignoring case by
        /// default; any other failure returns defaultValue unchanged. For TextReportTypes a name
        /// containing "TxtReport" is retried with "Report" in its place, so "XTxtReport" is tried
        /// as "XReport"; each retry makes the text shorter, so the recursion ends.
        /// </summary>
        public static object ParseEnum(Type enumType, string value, object defaultValue, bool ignoreCase = true)
        {
            try
            {
                return Enum.Parse(enumType, value, ignoreCase);
            }
            catch (Exception)
            {
                if(enumType == typeof(TextReportTypes) && value.IndexOf("TxtReport") != -1)
                {
                    return ParseEnum(enumType, value.Replace("TxtReport", "Report"), defaultValue, ignoreCase);
                }

                return defaultValue;
            }
        }

        /// <summary>
        /// When isWaitForExit is true it blocks until the process ends and returns its exit code.
        /// Otherwise it returns 0 at once, which is also what a failed start returns after the
        /// message and command line are reported.
        /// </summary>
        public static int Launch(string shellexe,string args,bool isWaitForExit,bool isCreateNoWindow)
        {
            try
            {
                Process proc = new Process();
                proc.StartInfo.FileName = shellexe;
                proc.StartInfo.Arguments = args;
                proc.StartInfo.CreateNoWindow = isCreateNoWindow;

                proc.EnableRaisingEvents = true;

                proc.Start();
                if (isWaitForExit)
                {
                    proc.WaitForExit();
                    return proc.ExitCode;
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.ThrowException(string.Format("{0}({1} {2})", err.Message, shellexe, args), true);
            }

            return 0;
        }

        public static string ConvertCtnToCadXamlFile(string ctnFileName, string outputDirectory)
        {
            try
            {
                // Converter failures are reported and become null, so callers test for null
                // instead of catching.
                return CoreviewDataConverter.ConvertCtnToCadXamlFile(ctnFileName, outputDirectory);
            }
            catch (Exception e)
            {
                ExceptionHandler.ThrowException(e);
                return null;
            }
        }

        public static string ConvertCtoToCoreviewXmlFile(string ctoFileName, string outputDirectory)
        {
            try
            {
                // Same error handling as ConvertCtnToCadXamlFile.
                return CoreviewDataConverter.ConvertCtoToCoreviewXmlFile(ctoFileName, outputDirectory);
            }
            catch (Exception e)
            {
                ExceptionHandler.ThrowException(e);
                return null;
            }
        }

        public static bool IsOpenedFile(string file)
        {
            // Opens an existing file for writing without truncating it and closes it at once. The
            // open fails while another process holds the file without allowing writes, and that
            // counts as opened. Any other failure, such as missing permission, also counts, and
            // every failure is reported. A missing file is not opened.
            bool isOpened = false;
            try
            {
                if (File.Exists(file))
                {
                    FileStream fileStream = File.OpenWrite(file);
                    fileStream.Close();
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.ThrowException(e);
                isOpened = true;
            }

            return isOpened;
        }

        public static bool IsAdmin()
        {
            // Checks the current process token for the Administrators role; under User Account
            // Control a process of an administrator account that is not elevated reports false.
            WindowsIdentity currentUser = WindowsIdentity.GetCurrent();
            WindowsPrincipal currentPrincipal = new WindowsPrincipal(currentUser);

            return currentPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
    #endregion Methods
}
