/*
 * Base for global-map nodes: adds OnBegin input and OnEnd output action connectors plus region and
 * segment string inputs, and fills the segment popup from a predefined list chosen by the stored
 * region value.
 */
using FSM.Mod;

namespace FieldHospital.Mod
{
    public abstract class GlobalMapNodeBase : Node
    {
        public override void AssignNodeData(FSM.NodeData data)
        {
            base.AssignNodeData(data);
            AddConnector("OnBegin", typeof(System.Action), Connector.Direction.Input, true);
            AddConnector("OnEnd", typeof(System.Action), Connector.Direction.Output, true);

            AddConnector("region", typeof(string), Connector.Direction.Input, false, false, false);
            AddConnector("segment", typeof(string), Connector.Direction.Input, false, false, false);
        }

        public override bool TryGetPopupFor(string connectionName, out string[] popup)
        {
            if (connectionName == "segment")
            {
                // The choices follow the region currently stored, so changing the region changes
                // which segments are offered.
                string parentParamValue = Data.GetParameter("STR_region");
                popup = NodeCreator.GetPredefinedPopup(parentParamValue);

                // Reports no popup when the list is null or empty.
                return popup != null && popup.Length > 0;
            }

            return base.TryGetPopupFor(connectionName, out popup);
        }
    }
}
