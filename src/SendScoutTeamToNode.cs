/*
 * Global-map node that takes a squad name and description and adds a reached-destination action
 * and an ActorHuman output to the shared connectors and two initial string expandable inputs.
 */
using FSM.Mod;

namespace FieldHospital.Mod
{
    public class SendScoutTeamToNode : GlobalMapNodeBase
    {
        public override void AssignNodeData(FSM.NodeData data)
        {
            ExpandableInputType = typeof(string);
            ExpandableInputInitialCount = 2;
            base.AssignNodeData(data);

            AddConnector("squad", typeof(string), Connector.Direction.Input);
            AddConnector("description", typeof(string), Connector.Direction.Input);
            AddConnector("OnReachedDestination", typeof(System.Action), Connector.Direction.Output);
            AddConnector("ActorHuman", typeof(Actor), Connector.Direction.Output);
        }
    }
}
