// Stand-in for GameJolt.API.Objects.Score (Game Jolt API package): one entry of a score table.
namespace GameJolt.API.Objects
{
    public class Score
    {
        public int Value { get; internal set; }

        public string Text { get; internal set; }

        public string Extra { get; internal set; }

        /// <summary>
        /// The user's or the guest's name.
        /// </summary>
        public string PlayerName { get; internal set; }

        /// <summary>
        /// 0 for a guest's score.
        /// </summary>
        public int UserID { get; internal set; }
    }
}
