/*
 * Declares an empty class with no state and a parameterless constructor.
 */
namespace AlriNo
{
    public class ECATModeOfOperation
    {
        public ECATModeOfOperation()
        {

        }
    }
}
