// Stand-in for the game's types that the nodes name: connector types, a few trigger kinds
// (enough to show every rule of the trigger picker) and the trigger classes behind them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FieldHospital
{
    public class Actor
    {
    }

    // The runtime trigger that a trigger node's "data" output hands on.
    public class TriggerNode
    {
    }

    public class GameEvent
    {
        public enum TriggerType
        {
            WaveStarted = 0,
            PatientsTreated = 1,
            UNUSED_Alarm = 2,
            SuppliesDelivered = 3,
            EditorOnly = 70000,
        }
    }

    /// <summary>
    /// Base of the trigger classes; a kind with no class of its own has no inputs.
    /// </summary>
    public class GameEventTrigger
    {
    }

    public class PatientsTreatedTrigger : GameEventTrigger
    {
        private static List<KeyValuePair<string, Type>> InConnectors => [new("count", typeof(int))];
    }

    public class SuppliesDeliveredTrigger : GameEventTrigger
    {
        private static readonly Dictionary<string, string[]> _itemsByCategory = new()
        {
            ["Medicine"] = ["Bandages", "Morphine"],
            ["Food"] = ["Bread", "Soup", "Tea"],
        };

        private static List<KeyValuePair<string, Type>> InConnectors => [new("category", typeof(string)), new("item", typeof(string))];

        // The item list follows the chosen category.
        private static string InputForOverridePredefinedPopups => "category";

        private static string[] GetOverridePredefinedPopups(string connectionName, string inputValue)
        {
            if (connectionName == "category")
            {
                return _itemsByCategory.Keys.ToArray();
            }
            return connectionName == "item" && inputValue != null ? _itemsByCategory.GetValueOrDefault(inputValue) : null;
        }
    }

    public static class GameEventTriggerUtils
    {
        public static Type GetInstanceType(GameEvent.TriggerType kind)
        {
            return kind switch
            {
                GameEvent.TriggerType.PatientsTreated => typeof(PatientsTreatedTrigger),
                GameEvent.TriggerType.SuppliesDelivered => typeof(SuppliesDeliveredTrigger),
                _ => typeof(GameEventTrigger),
            };
        }
    }
}
