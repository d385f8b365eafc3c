/*
 * Holds one editor node connector's description as read-only properties set once by the primary
 * constructor: name, value type, direction, and whether it allows multiple links, is hidden or
 * required.
 */
using System;

namespace FSM.Mod
{
    public class Connector(string name, Type type, Connector.Direction direction, bool multipleLinks, bool hidden, bool required)
    {
        public enum Direction
        {
            Input,
            Output,
        }

        public string Name { get; } = name;
        public Type Type { get; } = type;
        public Direction ConnectorDirection { get; } = direction;
        public bool MultipleLinks { get; } = multipleLinks;
        public bool Hidden { get; } = hidden;
        public bool Required { get; } = required;
    }
}
