using System.Collections.Generic;

namespace FSM
{
    /// <summary>
    /// A node's stored parameters, strings by name; numbers are stored as their text.
    /// </summary>
    public class NodeData
    {
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();

        public IReadOnlyDictionary<string, string> Parameters => _parameters;

        public string GetParameter(string name) => _parameters.GetValueOrDefault(name);

        public void SetParameter(string name, string value) => _parameters[name] = value;

        public int GetInt(string name) => int.TryParse(GetParameter(name), out int value) ? value : 0;

        public void SetInt(string name, int value) => SetParameter(name, value.ToString());
    }
}
