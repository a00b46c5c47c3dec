/*
 * A const string, so its value is compiled into each caller.
 */
namespace etier.util
{
    public struct ParamName
    {
        public const string ENCRYPTPWS = "密码加密";
    }
}
