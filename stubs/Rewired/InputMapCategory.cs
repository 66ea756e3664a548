// Stand-in for Rewired.InputMapCategory (Rewired input package): a named group of actions (Gameplay 0, UI 1, SkipDelays 2).
namespace Rewired
{
    public class InputMapCategory
    {
        internal InputMapCategory(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public int id { get; }

        public string name { get; }
    }
}
