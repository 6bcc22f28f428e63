/*
 * Declares an empty model type, and Newtonsoft serializes any instance of it as an empty JSON
 * object.
 */
namespace Talnetor.Api.Models
{
    public class Contact
    {
    }
}
