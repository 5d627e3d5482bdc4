/*
 * Holds the probe list filter settings and moves them to and from JSON files with their own
 * extension. The parameterless Save and Load open file dialogs that start in the executable's
 * folder, then pass the chosen path to the FileInfo overloads that serialize the public
 * properties. GetAvailableFilterName lists such files from that same folder, and the two static
 * conversion methods pack and unpack probe names with a '£' separator so a selection fits in one
 * string.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Windows;

namespace DPHwMonitoringWPF
{
    class FilterConfig
    {
        public bool ValidProbeOnly { get; set; } = true;

        public string TextFilterValue { get; set; } = "";

        public string SelectionFilterValue { get; set; } = "";

        public bool SelectionFilterEnabled { get; set; } = false;

        public void Save()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "DP Hw Monitoring Filter file (*.dpHwMonFilter)|*.dpHwMonFilter";
            // Environment.ProcessPath can be null; without it the dialog keeps its default
            // starting folder.
            if (Environment.ProcessPath != null
                && new FileInfo(Environment.ProcessPath).Directory != null)
            {
                saveFileDialog.InitialDirectory = new FileInfo(Environment.ProcessPath).Directory.FullName;
            }

            if (saveFileDialog.ShowDialog() == true)
            {
                Save(new FileInfo(saveFileDialog.FileName));
                MessageBox.Show("File saved: " + saveFileDialog.FileName);
            }

        }

        /// <param name="jsonFileInfo"></param>
        public void Save(FileInfo jsonFileInfo)
        {
            // Only the public read-write properties are serialized, and any existing file at that
            // path is overwritten.
            string json = JsonSerializer.Serialize(this);
            File.WriteAllText(jsonFileInfo.FullName, json);
        }

        /// <param name="probes"></param>
        public static string ConvertToProbeNamesEncoded(IEnumerable<IProbe> probes)
        {
            StringBuilder ret = new StringBuilder();
            foreach (IProbe probe in probes)
            {
                if (probe != null)
                {
                    // A separator follows every name, including the last, and null probes are
                    // skipped; for probes A and B the result is "A£B£".
                    ret.Append(probe.Name); ret.Append('£');
                }
            }
            return ret.ToString();
        }

        public static FilterConfig Load()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "DP Hw Monitoring Filter file (*.dpHwMonFilter)|*.dpHwMonFilter";
            if (Environment.ProcessPath != null
                && new FileInfo(Environment.ProcessPath).Directory != null)
            {
                openFileDialog.InitialDirectory = new FileInfo(Environment.ProcessPath).Directory.FullName;
            }

            // Cancelling the dialog returns null, so callers must check the result before using
            // it.
            if (openFileDialog.ShowDialog() != true)
                return null;

            return Load(new FileInfo(openFileDialog.FileName));
        }

        /// <param name="jsonFileInfo"></param>
        public static FilterConfig Load(FileInfo jsonFileInfo)
        {
            string json = File.ReadAllText(jsonFileInfo.FullName);
            return JsonSerializer.Deserialize<FilterConfig>(json);
        }

        public static string[] ConvertToProbeNames(string probeNamesEncoded)
        {
            // Because of the trailing separator, "A£B£" splits into "A", "B" and an empty string,
            // and an empty input gives one empty string.
            return probeNamesEncoded.Split('£');
        }

        public static FileInfo[]? GetAvailableFilterName()
        {
            if (Environment.ProcessPath != null
                && new FileInfo(Environment.ProcessPath).Directory != null)
            {
                return new DirectoryInfo(new FileInfo(Environment.ProcessPath).Directory.FullName).GetFiles("*.dpHwMonFilter",SearchOption.TopDirectoryOnly);
            }
            return null;
        }
    }
}
