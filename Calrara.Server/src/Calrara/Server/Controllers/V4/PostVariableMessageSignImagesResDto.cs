/*
 * Result object that carries only a success flag. The private constructor leaves Success() and
 * Fail() as the only ways to create one, and IsSuccess cannot change afterwards.
 */
namespace Calrara.Server.Controllers.V4
{
    public class PostVariableMessageSignImagesResDto
    {
        private PostVariableMessageSignImagesResDto(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }

        #region Static methods

        public static PostVariableMessageSignImagesResDto Success()
        {
            return new PostVariableMessageSignImagesResDto(true);
        }

        public static PostVariableMessageSignImagesResDto Fail()
        {
            return new PostVariableMessageSignImagesResDto(false);
        }

        #endregion Static methods
    }
}
