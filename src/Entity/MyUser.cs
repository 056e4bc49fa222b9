/*
 * One user account; sign-in needs Name and Pwd to match together.
 */
namespace Entity
{
    public class MyUser
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Pwd { get; set; }
    }
}
