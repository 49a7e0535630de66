/*
 * Contract with one entry point that begins a scheduled operation.
 */
namespace Destruction.Tools
{
	public interface ISchedulable
	{
		void BeginScheduledOperation();
	}
}
