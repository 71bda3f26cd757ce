/*
 * Declares an empty service class with only a parameterless constructor.
 */
namespace GymChallenge.Services
{
	public class HttpClientService
	{
		public HttpClientService()
		{

		}
	}
}
