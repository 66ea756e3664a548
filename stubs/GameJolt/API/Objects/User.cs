// Stand-in for GameJolt.API.Objects.User (Game Jolt API package): the signed-in user of the in-process server.
namespace GameJolt.API.Objects
{
    public class User
    {
        internal User(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }

        public string Name { get; }

        public void SignOut()
        {
            Server.SignOut(this);
        }
    }
}
