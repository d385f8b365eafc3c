/*
 * Node whose inputs follow a chosen game-event trigger type. Setup adds the data output, fills a
 * picker with sorted trigger names plus a parallel array of their enum values, then builds inputs
 * from the chosen type's static InConnectors list. The stored TriggerType integer is the shared
 * state: picker changes rewrite it and rebuild the inputs, and popups are resolved by reflection
 * on the same type.
 */
using FSM.Mod;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FieldHospital.Mod
{
    public class TriggerNode : Node
    {
        private List<string> _enumNames = null;
        /// <summary>
        /// Holds the enum value for each picker index, matching _enumNames; for example, index 0
        /// holds the value of the alphabetically first name.
        /// </summary>
        private int[] _enumNamesLookup = null;

        public override void AssignNodeData(FSM.NodeData data)
        {
            base.AssignNodeData(data);

            AddConnector("data", typeof(FieldHospital.TriggerNode), Connector.Direction.Output, true);

            InitializePicker();
            RefreshConnectors();
        }

        private void InitializePicker()
        {
            enumPicker.gameObject.SetActive(true);
            enumPicker.ClearOptions();

            GameEvent.TriggerType[] values = Enum.GetValues(typeof(GameEvent.TriggerType)) as GameEvent.TriggerType[];
            // Only values that fit in a ushort are offered.
            string[] enumNames = values.Where((GameEvent.TriggerType en) => (int)en <= ushort.MaxValue).Select((GameEvent.TriggerType en) => en.ToString()).ToArray();

            // Names containing UNUSED are dropped and the rest are sorted alphabetically, so
            // picker order differs from enum order.
            _enumNames = enumNames.Where((string name) => !name.Contains("UNUSED")).OrderBy((string name) => name).ToList();
            _enumNamesLookup = new int[_enumNames.Count];
            for (int i = 0; i < _enumNames.Count; i++)
            {
                // Maps each sorted name back to its enum value by comparing names.
                _enumNamesLookup[i] = (int)values.First((GameEvent.TriggerType en) => en.ToString() == _enumNames[i]);
            }

            enumPicker.AddOptions(_enumNames);

            int enumIndex = Array.IndexOf(_enumNamesLookup, Data.GetInt("TriggerType"));
            // A stored value not offered in the picker falls back to the first sorted entry, which is
            // stored so that the inputs match what the picker shows.
            if (enumIndex < 0)
            {
                enumIndex = 0;
                Data.SetInt("TriggerType", _enumNamesLookup[0]);
            }
            enumPicker.value = enumIndex;
        }

        public override void OnEnumPickerValueChanged()
        {
            int previousValue = Data.GetInt("TriggerType");
            int previousIndex = Array.IndexOf(_enumNamesLookup, previousValue);
            int newIndex = enumPicker.value;
            // Only a real change rewrites the stored type, resets NUM_count to zero and rebuilds
            // the inputs.
            if (previousIndex != newIndex)
            {
                Data.SetInt("TriggerType", _enumNamesLookup[newIndex]);
                Data.SetInt("NUM_count", 0);
                RefreshConnectors();
            }
        }

        private void RefreshConnectors()
        {
            // Removes every connector but the first, walking backwards so removals don't shift the
            // entries still to be visited.
            for (int i = _connectors.Count - 1; i >= 1; i--)
            {
                RemoveConnector(_connectors[i]);
            }

            Type type = GetTriggerType();
            // Trigger types without a static InConnectors property get no inputs.
            PropertyInfo propertyInfo = type.GetProperty("InConnectors", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (propertyInfo != null)
            {
                List<KeyValuePair<string, Type>> connectorList = propertyInfo.GetValue(null) as List<KeyValuePair<string, Type>>;
                for (int i = 0; i < connectorList.Count; i++)
                {
                    AddConnector(connectorList[i].Key, connectorList[i].Value, Connector.Direction.Input);
                }
            }

            SortConnectors();
        }

        private Type GetTriggerType()
        {
            return GameEventTriggerUtils.GetInstanceType((GameEvent.TriggerType)Data.GetInt("TriggerType"));
        }

        public override bool TryGetPopupFor(string connectionName, out string[] popup)
        {
            Type type = GetTriggerType();
            // A trigger type supplies popups only through a static non-public
            // GetOverridePredefinedPopups method; without it, no popup is offered.
            MethodInfo methodInfo = type.GetMethod("GetOverridePredefinedPopups", BindingFlags.Static | BindingFlags.NonPublic);
            if (methodInfo == null)
            {
                popup = null;
                return false;
            }

            string inputParamValue = null;
            PropertyInfo propertyInfo = type.GetProperty("InputForOverridePredefinedPopups", BindingFlags.Static | BindingFlags.NonPublic);
            if (propertyInfo != null)
            {
                string inputName = propertyInfo.GetValue(null) as string;
                // The optional property names the input whose stored value is passed along; for
                // example, a name of region reads STR_region. Without the property, null is
                // passed.
                inputParamValue = Data.GetParameter("STR_" + inputName);
            }

            popup = methodInfo.Invoke(null, new object[] { connectionName, inputParamValue }) as string[];
            return popup != null && popup.Length > 0;
        }
    }
}
