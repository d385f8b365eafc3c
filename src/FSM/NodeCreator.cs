using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace FSM.Mod
{
    public static class NodeCreator
    {
        // The predefined lists ship beside the assembly and are read once, on first use.
        private static readonly Dictionary<string, string[]> _predefinedPopups = JsonSerializer.Deserialize<Dictionary<string, string[]>>(
            File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PredefinedPopups.json")));

        public static string[] GetPredefinedPopup(string name)
        {
            return name == null ? null : _predefinedPopups.GetValueOrDefault(name);
        }
    }
}
