// Does the editor's part for one node: creates it by type name, hands it its saved data
// (name=value pairs), picks an enum picker entry (pick=N) and prints what the editor shows.
using FieldHospital.Mod;
using FSM;
using FSM.Mod;
using System;
using System.Collections.Generic;

Node node = (Node)Activator.CreateInstance(typeof(GlobalMapNodeBase).Assembly.GetType("FieldHospital.Mod." + args[0], true));
NodeData data = new NodeData();
string pick = null;
foreach (string argument in args[1..])
{
    string[] pair = argument.Split('=', 2);
    if (pair[0] == "pick")
    {
        pick = pair[1];
    }
    else
    {
        data.SetParameter(pair[0], pair[1]);
    }
}

node.AssignNodeData(data);
if (pick != null)
{
    node.enumPicker.value = int.Parse(pick);
    node.OnEnumPickerValueChanged();
}

for (int i = 0; node.enumPicker.gameObject.activeSelf && i < node.enumPicker.options.Count; i++)
{
    Console.WriteLine($"picker {(i == node.enumPicker.value ? "*" : " ")} {i} {node.enumPicker.options[i]}");
}
foreach (Connector connector in node.Connectors)
{
    string dropdown = node.TryGetPopupFor(connector.Name, out string[] popup) ? " [" + string.Join(", ", popup) + "]" : "";
    Console.WriteLine($"{connector.ConnectorDirection} {connector.Name} : {connector.Type.Name}{dropdown}");
}
foreach (KeyValuePair<string, string> parameter in data.Parameters)
{
    Console.WriteLine($"data {parameter.Key}={parameter.Value}");
}
