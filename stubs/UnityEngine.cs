// Stand-in for the Unity engine's UI: a game object that is shown or hidden, and a plain
// dropdown of string options with no events.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;
    }
}

namespace UnityEngine.UI
{
    public class Dropdown
    {
        public GameObject gameObject { get; } = new GameObject();
        public List<string> options { get; } = new List<string>();
        public int value { get; set; }

        public void ClearOptions() => options.Clear();

        public void AddOptions(List<string> newOptions) => options.AddRange(newOptions);
    }
}
