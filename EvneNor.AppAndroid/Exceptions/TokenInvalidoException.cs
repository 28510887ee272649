/*
 * Business exception type for an invalid token, carrying only a message.
 */
using L3.Exceptions;

namespace EvneNor.AppAndroid.Exceptions
{
    public class TokenInvalidoException : BusinessException
    {
        public TokenInvalidoException(string message) : base(message)
        {
        }
    }
}
