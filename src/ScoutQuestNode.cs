/*
 * Global-map node that adds title, description, minScouts and requiresDog inputs, a
 * destination-reached action and a squad actor output to the shared connectors.
 */
using FSM.Mod;

namespace FieldHospital.Mod
{
    public class ScoutQuestNode : GlobalMapNodeBase
    {
        public override void AssignNodeData(FSM.NodeData data)
        {
            // Assigned before the base call so they are already set while the base setup runs,
            // starting with two string inputs.
            ExpandableInputType = typeof(string);
            ExpandableInputInitialCount = 2;

            base.AssignNodeData(data);

            AddConnector("title", typeof(string), Connector.Direction.Input);
            AddConnector("description", typeof(string), Connector.Direction.Input);
            AddConnector("minScouts", typeof(int), Connector.Direction.Input);
            AddConnector("requiresDog", typeof(bool), Connector.Direction.Input);
            AddConnector("OnDestinationReached", typeof(System.Action), Connector.Direction.Output);
            AddConnector("squad", typeof(Actor), Connector.Direction.Output);
        }
    }
}
