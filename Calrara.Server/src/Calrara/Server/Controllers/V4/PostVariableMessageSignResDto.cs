/*
 * Outcome of a variable message sign post as a read-only success flag, created only through the
 * static Success() and Fail() factories because the constructor is private.
 */
namespace Calrara.Server.Controllers.V4
{
    public class PostVariableMessageSignResDto
    {
        private PostVariableMessageSignResDto(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }

        #region Static methods

        public static PostVariableMessageSignResDto Success()
        {
            return new PostVariableMessageSignResDto(true);
        }

        public static PostVariableMessageSignResDto Fail()
        {
            return new PostVariableMessageSignResDto(false);
        }

        #endregion Static methods
    }
}
