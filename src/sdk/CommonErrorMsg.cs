/*
 * Carries a single error message string in one public field.
 */
using LitJson;
namespace sdk
{
    public class CommonErrorMsg
    {
        public string errMsg;
    }
}
