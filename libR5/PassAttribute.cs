/*
 * Holds one string mark, which stays null until something assigns it.
 */
namespace libR5
{
    public class PassAttribute
    {
        public string mark { get; set; }
    }
}
