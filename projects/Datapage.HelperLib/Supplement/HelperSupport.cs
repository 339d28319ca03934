// Classes of the helper library that its files call but that were not shipped with them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;
using Microsoft.Win32;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Collects error and warning messages (shown together by ShowErrorMessageBox) and writes
    /// them to the log file DataPage.log in the application data folder.
    /// </summary>
    public static class ExceptionHandler
    {
        private static readonly List<string> _messages = new List<string>();

        /// <summary>The messages collected and not yet shown.</summary>
        public static IList<string> Messages
        {
            get { lock (_messages) return _messages.ToList(); }
        }

        public static void ThrowException(Exception ex)
        {
            if (ex == null) return;
            LogErrInfo(ex.ToString());
            Add(ex.Message);
        }

        /// <param name="isWarning">true for a warning (the user can go on), false for an error.</param>
        public static void ThrowException(string message, bool isWarning = false)
        {
            if (string.IsNullOrEmpty(message)) return;
            LogErrInfo((isWarning ? "Warning: " : "Error: ") + message);
            Add(message);
        }

        private static void Add(string message)
        {
            lock (_messages)
            {
                // The same message raised again while still pending is shown once.
                if (!_messages.Contains(message)) _messages.Add(message);
            }
        }

        /// <summary>Drops a pending message that no longer applies.</summary>
        public static void ClearException(string message)
        {
            lock (_messages) _messages.Remove(message);
        }

        public static void ShowErrorMessageBox()
        {
            string text;
            lock (_messages)
            {
                if (_messages.Count == 0) return;
                text = string.Join(Environment.NewLine, _messages);
                _messages.Clear();
            }
            MessageBox.Show(text, DPApplication.GetAppResource("strError"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void LogErrInfo(string info)
        {
            try
            {
                string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DalbeTor", "Datapage");
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, "DataPage.log"), string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, info, Environment.NewLine));
            }
            catch (IOException)
            {
                Trace.WriteLine(info);
            }
            catch (UnauthorizedAccessException)
            {
                Trace.WriteLine(info);
            }
        }
    }

    /// <summary>Writes unhandled exceptions to the log before the process ends.</summary>
    public sealed class CrashReportMsgEvent
    {
        public static readonly CrashReportMsgEvent Default = new CrashReportMsgEvent();
        private bool _initialized;

        public void Initialize()
        {
            if (_initialized) return;
            _initialized = true;
            AppDomain.CurrentDomain.UnhandledException += (s, e) => ExceptionHandler.LogErrInfo("Crash: " + e.ExceptionObject);
        }
    }

    /// <summary>
    /// The application's settings in the registry, under HKEY_CURRENT_USER\Software\DalbeTor\Datapage;
    /// keys are relative to it (null is the root).
    /// </summary>
    public static class DPReg
    {
        public const string RootPath = @"Software\DalbeTor\Datapage";

        private static string PathOf(string key)
        {
            return string.IsNullOrEmpty(key) ? RootPath : RootPath + "\\" + key;
        }

        public static object GetRegValue(string key, string name)
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(PathOf(key)))
            {
                return rk == null ? null : rk.GetValue(name);
            }
        }

        public static object GetValue(string key, string name, object defaultValue)
        {
            object value = GetRegValue(key, name);
            return value ?? defaultValue;
        }

        /// <summary>Creates the key; with a name, also stores the value as text.</summary>
        public static void SetRegValue(string key, string name, object value)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(PathOf(key)))
            {
                if (name != null)
                {
                    rk.SetValue(name, value == null ? string.Empty : value.ToString());
                }
            }
        }

        public static void DeleteRegValue(string key, string name)
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(PathOf(key), true))
            {
                if (rk != null) rk.DeleteValue(name, false);
            }
        }

        public static void DeleteSubKeyTree(string key)
        {
            Registry.CurrentUser.DeleteSubKeyTree(PathOf(key), false);
        }
    }

    /// <summary>The settings groups of the whole system ("System Options").</summary>
    public class SystemOptions : DPRegister
    {
        private static SystemOptions _current;
        public static SystemOptions Current
        {
            get
            {
                if (_current == null) _current = new SystemOptions(DPOptionsRegisterRoot.Current, "System Options");
                return _current;
            }
        }

        public SystemOptions() { }

        public SystemOptions(DPRegister owner, string key) : base(owner, key)
        {
            SubRegisters.Add(SystemGeneralParams = new SystemGeneralParameters(this, "General"));
        }

        public SystemGeneralParameters SystemGeneralParams { get; private set; }
    }

    /// <summary>A colour line of the tolerance zones: signed percentage of the tolerance and its colour.</summary>
    public class ColorZoneBackup
    {
        public ColorZoneBackup(double value, Color color)
        {
            Value = value;
            Color = color;
        }

        public double Value { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>The colours of zones 1..n, from the nominal outward; the last one is out of tolerance.</summary>
    public class ColorZones
    {
        private readonly List<Color> _colors;

        public ColorZones(IEnumerable<Color> colors)
        {
            _colors = colors.ToList();
        }

        public Brush GetBrush(int zone)
        {
            int i = Math.Max(1, Math.Min(zone, _colors.Count)) - 1;
            return new SolidColorBrush(_colors[i]);
        }
    }

    /// <summary>
    /// Colour zones of the deviation charts: the tolerance band is cut into RegZoneNum equal
    /// zones (green inside, then yellow, orange), red outside; RegMultiplier (percent) scales the
    /// band that the zone lines are drawn on.
    /// </summary>
    public class ToleranceColorZones : DPRegister
    {
        private static readonly Color[] ZoneColors = { Color.FromRgb(0, 133, 0), Color.FromRgb(255, 204, 0), Color.FromRgb(253, 165, 0), Color.FromRgb(222, 0, 0) };
        private static ToleranceColorZones _current;

        public static ToleranceColorZones Current
        {
            get
            {
                if (_current == null) _current = new ToleranceColorZones(DPOptionsRegisterRoot.Current, "Tolerance");
                return _current;
            }
        }

        public ToleranceColorZones() : this(null, "Tolerance") { }

        public ToleranceColorZones(DPRegister owner, string key) : base(owner, key)
        {
            Values.Add(RegZoneNum = new RegistryValue<int>(this, "ZoneNum", 3));
            Values.Add(RegMultiplier = new RegistryValue<double>(this, "Multiplier", 100.0));
        }

        public RegistryValue<int> RegZoneNum { get; private set; }
        public RegistryValue<double> RegMultiplier { get; private set; }

        /// <summary>The zone brushes: RegZoneNum zones inside the tolerance, then one outside.</summary>
        public ColorZones ColorZonesObj
        {
            get
            {
                int n = Math.Max(1, RegZoneNum.Value);
                List<Color> colors = Enumerable.Range(0, n).Select(i => ZoneColors[Math.Min(i, ZoneColors.Length - 2)]).ToList();
                colors.Add(ZoneColors[ZoneColors.Length - 1]);
                return new ColorZones(colors);
            }
        }

        public Color GetDeviationColor(double deviation, double upperTol, double lowerTol)
        {
            int zone = GetZoneIndex(deviation, upperTol, lowerTol, RegZoneNum.Value);
            return ((SolidColorBrush)ColorZonesObj.GetBrush(zone)).Color;
        }

        /// <summary>
        /// Zone 1..zoneNum inside the tolerance (equal parts of the side the deviation is on),
        /// zoneNum + 1 outside it.
        /// </summary>
        public static int GetZoneIndex(double deviation, double upperTol, double lowerTol, int zoneNum)
        {
            zoneNum = Math.Max(1, zoneNum);
            double tol = deviation >= 0 ? Math.Abs(upperTol) : Math.Abs(lowerTol);
            double d = Math.Abs(deviation);
            if (d > tol) return zoneNum + 1;
            if (tol == 0) return 1;
            return Math.Min(zoneNum, (int)Math.Floor(d / tol * zoneNum) + 1);
        }

        /// <summary>The zone borders on both sides, in percent of the tolerance scaled by RegMultiplier.</summary>
        public List<ColorZoneBackup> GetColorZone()
        {
            int n = Math.Max(1, RegZoneNum.Value);
            ColorZones zones = ColorZonesObj;
            List<ColorZoneBackup> list = new List<ColorZoneBackup>();
            for (int i = 1; i <= n; i++)
            {
                double percent = RegMultiplier.Value * i / n;
                Color color = ((SolidColorBrush)zones.GetBrush(i + 1)).Color;
                list.Add(new ColorZoneBackup(percent, color));
                list.Add(new ColorZoneBackup(-percent, color));
            }
            return list;
        }
    }

    public static class MathUtils
    {
        public static Point GetRectCenterPoint(Rect rect)
        {
            return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        public static double RoundDataValueByDecimalPlace(double value, int decimals)
        {
            return Math.Round(value, Math.Max(0, Math.Min(15, decimals)), MidpointRounding.AwayFromZero);
        }
    }

    /// <summary>
    /// Calls each enabled idle handler once the user has left mouse and keyboard alone for its
    /// MaxIdleInterval (seconds), but not while a modal dialog is open.
    /// </summary>
    public class IdleManager
    {
        private static IdleManager _current;
        public static IdleManager Current
        {
            get
            {
                if (_current == null) _current = new IdleManager();
                return _current;
            }
        }

        private readonly List<IdleHandler> _handlers = new List<IdleHandler>();
        private readonly List<Window> _dialogs = new List<Window>();
        private DispatcherTimer _timer;
        private DateTime _lastInput = DateTime.Now;

        public void AddIdleHandler(IdleHandler handler)
        {
            _handlers.Add(handler);
        }

        public void AddDialog(Window dlg)
        {
            _dialogs.Add(dlg);
        }

        public void RemoveDialog(Window dlg)
        {
            _dialogs.Remove(dlg);
            _lastInput = DateTime.Now;
        }

        public void StartIdle()
        {
            if (_timer != null) return;
            InputManager.Current.PreProcessInput += (s, e) => _lastInput = DateTime.Now;
            _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            _timer.Tick += (s, e) =>
            {
                if (_dialogs.Count != 0) return;
                double idle = (DateTime.Now - _lastInput).TotalSeconds;
                foreach (IdleHandler h in _handlers.ToList())
                {
                    if (h.IsEnabled && idle >= h.MaxIdleInterval)
                    {
                        _lastInput = DateTime.Now;
                        h.DealWithIdle();
                    }
                }
            };
            _timer.Start();
        }
    }

    /// <summary>Where the help files of the current language are.</summary>
    public static class HelpProvider
    {
        public static string HelpFileFolder { get; set; }
    }

    /// <summary>The XMLFile helpers in extension-method form.</summary>
    public static class XElementExtensions
    {
        public static XElement RetrieveElement(this XContainer parent, string name)
        {
            return XMLFile.RetrieveElement(parent, name);
        }

        public static string ReadAttributeValue(this XElement node, string subEleName, string attrName, string defaultValue)
        {
            return XMLFile.ReadAttributeValue(node, subEleName, attrName, defaultValue);
        }

        public static bool ReadAttributeValueAsBool(this XElement node, string subEleName, string attrName, bool defaultValue)
        {
            return XMLFile.ReadAttributeValueAsBool(node, subEleName, attrName, defaultValue);
        }

        public static int ReadAttributeValueAsInt(this XElement node, string subEleName, string attrName, int defaultValue)
        {
            return XMLFile.ReadAttributeValueAsInt(node, subEleName, attrName, defaultValue);
        }
    }

    /// <summary>An ICMP echo packet (RFC 792): 8-byte header and the data.</summary>
    public class IcmpPacket
    {
        public byte Type;
        public byte SubCode;
        public ushort CheckSum;
        public ushort Identifier;
        public ushort SequenceNumber;
        public byte[] Data;

        public IcmpPacket(byte type, byte subCode, ushort checkSum, ushort identifier, ushort sequenceNumber, int dataSize)
        {
            Type = type;
            SubCode = subCode;
            CheckSum = checkSum;
            Identifier = identifier;
            SequenceNumber = sequenceNumber;
            Data = new byte[dataSize];
            for (int i = 0; i < dataSize; i++) Data[i] = (byte)'#';
        }

        /// <summary>Writes the packet into buffer and returns its length.</summary>
        public int ConvertToByte(byte[] buffer)
        {
            int i = 0;
            buffer[i++] = Type;
            buffer[i++] = SubCode;
            Array.Copy(BitConverter.GetBytes(CheckSum), 0, buffer, i, 2); i += 2;
            Array.Copy(BitConverter.GetBytes(Identifier), 0, buffer, i, 2); i += 2;
            Array.Copy(BitConverter.GetBytes(SequenceNumber), 0, buffer, i, 2); i += 2;
            Array.Copy(Data, 0, buffer, i, Data.Length);
            return i + Data.Length;
        }

        /// <summary>The Internet checksum: one's complement of the one's-complement sum.</summary>
        public static ushort SumOfCheck(ushort[] buffer)
        {
            int sum = 0;
            foreach (ushort w in buffer) sum += w;
            sum = (sum >> 16) + (sum & 0xffff);
            sum += (sum >> 16);
            return (ushort)~sum;
        }
    }
}

namespace OS
{
    /// <summary>Flags of SetWindowPos / WINDOWPOS.flags.</summary>
    [Flags]
    public enum SWP_Flags : uint
    {
        SWP_NOSIZE = 0x0001,
        SWP_NOMOVE = 0x0002,
        SWP_NOZORDER = 0x0004,
        SWP_NOREDRAW = 0x0008,
        SWP_NOACTIVATE = 0x0010,
        SWP_FRAMECHANGED = 0x0020,
        SWP_SHOWWINDOW = 0x0040,
        SWP_HIDEWINDOW = 0x0080,
        SWP_NOCOPYBITS = 0x0100,
        SWP_NOOWNERZORDER = 0x0200,
        SWP_NOSENDCHANGING = 0x0400
    }
}

namespace Net.DalbeTor.SOLLETIX.Datapage.CoreviewConverter
{
    /// <summary>
    /// Converts CoreView files (.ctn CAD models, .cto results). The converter library is not
    /// part of this source, so every call reports that it is missing.
    /// </summary>
    public static class CoreviewDataConverter
    {
        public static string ConvertCtnToCadXamlFile(string ctnFileName, string outputDirectory)
        {
            throw new NotSupportedException("The CoreView converter is not part of this build: cannot convert " + ctnFileName);
        }

        public static string ConvertCtoToCoreviewXmlFile(string ctoFileName, string outputDirectory)
        {
            throw new NotSupportedException("The CoreView converter is not part of this build: cannot convert " + ctoFileName);
        }
    }
}
