// Stand-in for GameJolt.API.Objects.Trophy (Game Jolt API package): a trophy and whether the signed-in user has it.
namespace GameJolt.API.Objects
{
    public class Trophy
    {
        public int ID { get; internal set; }

        public bool Unlocked { get; internal set; }
    }
}
