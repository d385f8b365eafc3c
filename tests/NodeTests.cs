/*
 * Checks, with xUnit, what the editor shows for scout and trigger nodes after they receive stored
 * data. Each test builds NodeData from name/value pairs, creates and assigns the node through
 * Assign, then inspects Shown's connector text, the enum picker, TryGetPopupFor, or data written
 * back by OnEnumPickerValueChanged.
 */
using FieldHospital.Mod;
using FSM;
using FSM.Mod;
using System.Linq;
using Xunit;

public class NodeTests
{
    /// <summary>
    /// Arguments alternate name and value; a trailing name with no value makes the i + 1 index
    /// throw.
    /// </summary>
    private static NodeData Data(params string[] namesAndValues)
    {
        NodeData data = new NodeData();
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            data.SetParameter(namesAndValues[i], namesAndValues[i + 1]);
        }
        return data;
    }

    // Creates a node and hands it its data, as the editor does.
    private static T Assign<T>(NodeData data) where T : Node, new()
    {
        T node = new T();
        node.AssignNodeData(data);
        return node;
    }

    private static string Shown(Node node)
    {
        // Shows direction, name and short type name (Int32 for int), in the node's display order.
        return string.Join(", ", node.Connectors.Select((Connector connector) => $"{connector.ConnectorDirection} {connector.Name} {connector.Type.Name}"));
    }

    /// <summary>
    /// Six connectors both scout nodes begin with; the trailing separator lets tests append more.
    /// </summary>
    private const string SharedConnectors = "Input 0 String, Input 1 String, Input OnBegin Action, Output OnEnd Action, Input region String, Input segment String, ";

    [Fact]
    public void ScoutQuestNodeHasItsConnectorsInOrder()
    {
        ScoutQuestNode node = Assign<ScoutQuestNode>(Data());

        Assert.Equal(SharedConnectors + "Input title String, Input description String, Input minScouts Int32, "
            + "Input requiresDog Boolean, Output OnDestinationReached Action, Output squad Actor", Shown(node));
        // Index 2 is OnBegin, which must accept several links.
        Assert.True(node.Connectors[2].MultipleLinks);
        // Scout nodes leave the picker hidden, as the Node constructor sets it.
        Assert.False(node.enumPicker.gameObject.activeSelf);
    }

    [Fact]
    public void SendScoutTeamToNodeHasItsConnectorsInOrder()
    {
        Assert.Equal(SharedConnectors + "Input squad String, Input description String, Output OnReachedDestination Action, Output ActorHuman Actor",
            Shown(Assign<SendScoutTeamToNode>(Data())));
    }

    [Fact]
    public void SegmentDropdownFollowsTheStoredRegion()
    {
        Assert.True(Assign<SendScoutTeamToNode>(Data("STR_region", "Ridge")).TryGetPopupFor("segment", out string[] popup));
        Assert.Equal(new[] { "North Slope", "Quarry" }, popup);

        // No region, an unknown region, and asking about region itself all yield no dropdown.
        Assert.False(Assign<ScoutQuestNode>(Data()).TryGetPopupFor("segment", out popup));
        Assert.False(Assign<ScoutQuestNode>(Data("STR_region", "Nowhere")).TryGetPopupFor("segment", out popup));
        Assert.False(Assign<ScoutQuestNode>(Data("STR_region", "Ridge")).TryGetPopupFor("region", out popup));
    }

    [Fact]
    public void TriggerPickerOffersSortedKindsAndSelectsTheStoredOne()
    {
        TriggerNode node = Assign<TriggerNode>(Data("TriggerType", "1"));

        Assert.True(node.enumPicker.gameObject.activeSelf);
        // Kinds are sorted by name, and UNUSED_Alarm and EditorOnly are left out.
        Assert.Equal(new[] { "PatientsTreated", "SuppliesDelivered", "WaveStarted" }, node.enumPicker.options);
        // Stored 1 is PatientsTreated, first in the sorted list, so index 0.
        Assert.Equal(0, node.enumPicker.value);
        Assert.Equal("Output data TriggerNode, Input count Int32", Shown(node));

        // With no TriggerType, GetInt yields 0, WaveStarted, which sorts third: index 2.
        Assert.Equal(2, Assign<TriggerNode>(Data()).enumPicker.value);
        // A stored kind that the picker leaves out selects the first entry, and the node takes its inputs.
        node = Assign<TriggerNode>(Data("TriggerType", "2"));
        Assert.Equal(0, node.enumPicker.value);
        Assert.Equal("Output data TriggerNode, Input count Int32", Shown(node));
    }

    [Fact]
    public void PickingAnotherKindStoresItAndRebuildsTheInputs()
    {
        NodeData data = Data("TriggerType", "1", "NUM_count", "4");
        TriggerNode node = Assign<TriggerNode>(data);

        // Re-picking the current kind leaves the count input's stored value alone.
        node.OnEnumPickerValueChanged();
        Assert.Equal("4", data.GetParameter("NUM_count"));

        node.enumPicker.value = 1;
        node.OnEnumPickerValueChanged();
        // Index 1 is SuppliesDelivered, whose enum value 3 is what gets stored, not the index.
        Assert.Equal("3", data.GetParameter("TriggerType"));
        Assert.Equal("0", data.GetParameter("NUM_count"));
        Assert.Equal("Output data TriggerNode, Input category String, Input item String", Shown(node));
    }

    [Fact]
    public void TriggerDropdownsComeFromTheKindAndFollowItsNamedInput()
    {
        TriggerNode node = Assign<TriggerNode>(Data("TriggerType", "3", "STR_category", "Food"));

        Assert.True(node.TryGetPopupFor("category", out string[] popup));
        // Category options are the keys of the kind's item table, in insertion order.
        Assert.Equal(new[] { "Medicine", "Food" }, popup);
        Assert.True(node.TryGetPopupFor("item", out popup));
        // The item list follows the stored STR_category, category being the input
        // SuppliesDeliveredTrigger names; Food gives its three items.
        Assert.Equal(new[] { "Bread", "Soup", "Tea" }, popup);

        // No value for the named input passes null, which the kind answers with no list.
        Assert.False(Assign<TriggerNode>(Data("TriggerType", "3")).TryGetPopupFor("item", out popup));
        Assert.False(Assign<TriggerNode>(Data("TriggerType", "1")).TryGetPopupFor("count", out popup));
    }
}
