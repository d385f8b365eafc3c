using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace FSM.Mod
{
    /// <summary>
    /// Base of every editor node: its stored data, its connectors in display order, and an enum
    /// picker, hidden until the node shows it.
    /// </summary>
    public abstract class Node
    {
        protected List<Connector> _connectors = new List<Connector>();

        public Dropdown enumPicker = new Dropdown();

        protected Node()
        {
            enumPicker.gameObject.SetActive(false);
        }

        public IReadOnlyList<Connector> Connectors => _connectors;

        protected FSM.NodeData Data { get; private set; }

        // Set before the base AssignNodeData, which adds that many inputs of that type.
        protected Type ExpandableInputType { get; set; }
        protected int ExpandableInputInitialCount { get; set; }

        public virtual void AssignNodeData(FSM.NodeData data)
        {
            Data = data;
            for (int i = 0; ExpandableInputType != null && i < ExpandableInputInitialCount; i++)
            {
                AddConnector(i.ToString(), ExpandableInputType, Connector.Direction.Input);
            }
        }

        protected void AddConnector(string name, Type type, Connector.Direction direction, bool multipleLinks = false, bool hidden = false, bool required = false)
        {
            _connectors.Add(new Connector(name, type, direction, multipleLinks, hidden, required));
        }

        protected void RemoveConnector(Connector connector)
        {
            _connectors.Remove(connector);
        }

        protected void SortConnectors()
        {
            // Outputs first; OrderBy is stable, so each side keeps the order added.
            _connectors = _connectors.OrderBy((Connector connector) => connector.ConnectorDirection == Connector.Direction.Input).ToList();
        }

        public virtual bool TryGetPopupFor(string connectionName, out string[] popup)
        {
            popup = null;
            return false;
        }

        public virtual void OnEnumPickerValueChanged()
        {
        }
    }
}
