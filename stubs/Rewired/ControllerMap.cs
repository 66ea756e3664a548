// Stand-in for Rewired.ControllerMap (Rewired input package): the player's map of one category; while disabled its actions read as not pressed and 0.
namespace Rewired
{
    public class ControllerMap
    {
        internal ControllerMap(int id, int categoryId)
        {
            this.id = id;
            this.categoryId = categoryId;
        }

        public int id { get; }

        public int categoryId { get; }

        public bool enabled { get; set; } = true;
    }
}
