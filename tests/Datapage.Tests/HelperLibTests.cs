/*
 * These xUnit tests exercise the helper library: CP/CPK computation, DPSerializer round trips
 * through a file and a stream, folder zipping, password encryption, Excel column conversions,
 * culture-independent double lists, registry-backed settings and Excel config parsing. xUnit
 * creates a new instance for each test, so the constructor gives every test its own temp folder
 * and Dispose deletes it afterwards. GaugeSetting is the object the serializer tests write and
 * read back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Xunit;

namespace Datapage.Tests
{
    /// <summary>A settings object the serializer writes through ISerializableObject.</summary>
    public class GaugeSetting : ISerializableObject
    {
        public string ObjectID { get; set; }
        public string Name { get; set; }
        public double Offset { get; set; }
        public int Count { get; set; }
        public bool Enabled { get; set; }

        /// <summary>
        /// The third argument of SaveData_String and SaveData_Int is a default, and Load passes the
        /// same one for each key, so a value left out of the XML loads back unchanged; for example,
        /// Count 1 is not written and LoadData_Int returns 1.
        /// </summary>
        public void Save(DPSerializerNode node)
        {
            node.SaveData_String("Name", Name, null);
            node.SaveData_Double("Offset", Offset);
            node.SaveData_Int("Count", Count, 1);
            node.SaveData_Boolean("Enabled", Enabled);
        }

        /// <summary>
        /// Reads the same keys that Save writes, so renaming a key in one method alone silently
        /// resets that property on load.
        /// </summary>
        public void Load(DPSerializerNode node)
        {
            Name = node.LoadData_String("Name", null);
            Offset = node.LoadData_Double("Offset");
            Count = node.LoadData_Int("Count", 1);
            Enabled = node.LoadData_Boolean("Enabled", false);
        }
    }

    public class HelperLibTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance keeps tests that run at the same time from sharing files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "dptest_" + Guid.NewGuid().ToString("N"));

        public HelperLibTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // The recursive delete also removes the subfolders and zips that the tests create.
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void ComputeCP_and_CPK_as_the_data_server_calls_them()
        {
            // (10.3 - 9.7) / (6 * 0.05) = 0.6 / 0.3 = 2.0; for CPK the expected value treats the
            // last argument as the mean: min(10.3 - 10.1, 10.1 - 9.7) / (3 * 0.05) = 0.2 / 0.15.
            Assert.Equal(2.0, DPApplication.ComputeCP(10.3, 9.7, 0.05), 9);
            Assert.Equal(0.2 / 0.15, DPApplication.ComputeCPK(10.3, 9.7, 0.05, 10.0, 10.1), 9);
        }

        [Fact]
        public void ComputeCP_and_CPK_rules()
        {
            // Limits the wrong way round or no spread: not computable.
            Assert.True(double.IsNaN(DPApplication.ComputeCP(9.7, 10.3, 0.05)));
            // A standard deviation of zero would divide by zero, so NaN is expected.
            Assert.True(double.IsNaN(DPApplication.ComputeCPK(10.3, 9.7, 0, 10.0, 10.1)));
            // LSL and nominal 0: one-sided upper limit, CPU only.
            Assert.Equal((1.0 - 0.4) / 0.3, DPApplication.ComputeCPK(1.0, 0.0, 0.1, 0.0, 0.4), 9);
        }

        [Fact]
        public void Serializer_saves_and_loads_an_object_through_a_file()
        {
            string file = Path.Combine(_dir, "setting.xml");
            var saved = new GaugeSetting { ObjectID = "g1", Name = "Bore", Offset = 0.25, Count = 1, Enabled = true };
            Assert.True(new DPSerializer().Save(file, new object[] { saved }));

            // GaugeSetting.Save never writes ObjectID, yet the test expects it back, so the
            // serializer must store it by itself.
            var loaded = (GaugeSetting)DPSerializer.LoadSingleObject(file);
            Assert.Equal("g1", loaded.ObjectID);
            Assert.Equal("Bore", loaded.Name);
            Assert.Equal(0.25, loaded.Offset);
            Assert.Equal(1, loaded.Count);
            Assert.True(loaded.Enabled);
            // Values equal to their defaults are not written.
            string xml = File.ReadAllText(file);
            Assert.DoesNotContain("Count=", xml);
            Assert.Contains("Offset=", xml);
        }

        [Fact]
        public void Zip_and_unzip_a_folder()
        {
            string src = Path.Combine(_dir, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "beta");
            string zip = Path.Combine(_dir, "out.zip");
            string dst = Path.Combine(_dir, "dst");

            // The files in "sub" are checked after unzipping, so the folder structure must survive
            // the round trip.
            DPZip.Obj.Zip(zip, src, true);
            DPZip.Obj.UnZip(zip, dst);

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(dst, "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(dst, "sub", "b.txt")));
        }

        [Fact]
        public void Email_password_is_encrypted_and_decrypted()
        {
            string cipher = DPAESEncrypt.Encrypt("s3cret pässword");
            Assert.NotEqual("s3cret pässword", cipher);
            Assert.Equal("s3cret pässword", DPAESEncrypt.Decrypt(cipher));
            // An empty input and a null input both give an empty string rather than an exception.
            Assert.Equal(string.Empty, DPAESEncrypt.Encrypt(""));
            Assert.Equal(string.Empty, DPAESEncrypt.Decrypt(null));
        }

        [Fact]
        public void Excel_column_letters_and_numbers()
        {
            Assert.Equal("A", ExcelConverter.ExcelColumnLetter(1));
            Assert.Equal("Z", ExcelConverter.ExcelColumnLetter(26));
            Assert.Equal("AB", ExcelConverter.ExcelColumnLetter(28));
            Assert.Equal(28, ExcelConverter.ExcelColumnInt("ab"));
            // The letters are 1-based; the range 1..700 covers every one-letter column and
            // two-letter columns up to ZX.
            Assert.True(Enumerable.Range(1, 700).All(i => ExcelConverter.ExcelColumnInt(ExcelConverter.ExcelColumnLetter(i)) == i));
        }

        [Fact]
        public void Serializer_saves_to_a_stream_and_loads_it_back()
        {
            var serializer = new DPSerializer();
            Assert.True(serializer.Save(new object[] { new GaugeSetting { ObjectID = "g2", Name = "Shaft", Offset = 1.5 } }));

            using (var stream = new MemoryStream())
            {
                // Writes the objects given to the earlier Save(object[]) call; the position is
                // reset before loading because writing leaves it at the end.
                Assert.True(serializer.SaveToStream(stream));
                stream.Position = 0;
                var loaded = (GaugeSetting)DPSerializer.LoadSingleObject(stream);
                Assert.Equal("Shaft", loaded.Name);
                Assert.Equal(1.5, loaded.Offset);
            }
        }

        [Fact]
        public void Double_lists_and_column_names_convert_back_to_what_was_written()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            try
            {
                // A comma-decimal language is active while the list is written.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                string text = DPApplication.ConvertListToString(new List<double> { 1.5, 2.25, -3 });
                Assert.Equal(new List<double> { 1.5, 2.25, -3 }, DPApplication.ConvertStringToDoubleList(text));
            }
            finally
            {
                // Restored in finally so that a failed assertion does not leave other tests on
                // this thread running under de-DE.
                Thread.CurrentThread.CurrentCulture = old;
            }

            // This pair is 0-based, unlike ExcelColumnInt: "AA" is 26 here and 28 is "AB" there;
            // 0..701 covers A through ZZ.
            Assert.Equal(26, DPApplication.ConvertColumnNameToInt("AA"));
            Assert.True(Enumerable.Range(0, 702).All(i => DPApplication.ConvertColumnNameToInt(DPApplication.ConvertIntToColumnName(i)) == i));
        }

        [Fact]
        public void Copying_a_list_setting_keeps_the_edits_of_the_source()
        {
            // Value is the stored setting; BindingValue holds edits that have not yet been
            // submitted.
            var source = new RegistryValue<List<string>>(null, "Columns", new List<string> { "A" });
            source.Value = new List<string> { "A", "B" };
            source.BindingValue.Add("C");   // an edit not yet submitted

            var copy = new RegistryValue<List<string>>(null, "Columns", new List<string> { "A" });
            // Both lists are copied, including the pending "C", while Value keeps only the
            // submitted items.
            copy.CopyFrom(source);

            Assert.Equal(new[] { "A", "B", "C" }, source.BindingValue);
            Assert.Equal(new[] { "A", "B", "C" }, copy.BindingValue);
            Assert.Equal(new[] { "A", "B" }, copy.Value);
            // The copy has lists of its own.
            copy.BindingValue.Remove("C");
            Assert.Equal(new[] { "A", "B", "C" }, source.BindingValue);
        }

        [Fact]
        public void A_saved_list_of_doubles_loads_back()
        {
            // A unique name keeps a value left by an earlier run from being read back.
            string name = "Limits_" + Guid.NewGuid().ToString("N");
            try
            {
                var saved = new RegistryValue<List<double>>(null, name, new List<double> { 1.5 });
                saved.BindingValue.Add(2.25);
                // Save writes the BindingValue list, which is why a new instance sees the added
                // 2.25.
                saved.Save();

                Assert.Equal(new List<double> { 1.5, 2.25 }, new RegistryValue<List<double>>(null, name, new List<double> { 1.5 }).Value);
            }
            finally
            {
                // Deleting in finally keeps the test from leaving the value behind when an
                // assertion fails.
                DPReg.DeleteRegValue(null, name);
            }
        }

        [Fact]
        public void Excel_config_lines_with_CRLF_keep_their_type()
        {
            var sheets = new List<ExcelSheet>();
            string config = Path.Combine(_dir, "excel.xml");
            // Each line ends in CRLF; a leftover "\r" would end up in the last field and break
            // Content ("PartName") and the parsing of each line's type. Save fills the list of
            // sheets that is passed in.
            ExcelXMLConfigFile.Save("Statistics;Row:3-5;Col:B-D;Mean\r\nParameters;Row:1-2;Col:A-A;PartName\r\n",
                config, new ObservableCollection<int>(), 1, sheets, "template.xls", "out.xls");

            ExcelSheet sheet = sheets.Single();
            Assert.Equal(new[] { ExcelOutType.Statistics, ExcelOutType.Parameters }, sheet.Items.Select(i => i.Type).ToArray());
            Assert.Equal("PartName", sheet.Items[1].Content);
        }
    }
}
