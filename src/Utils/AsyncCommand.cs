/*
 * Adapts Task-returning delegates, with or without a parameter, to a Xamarin.Forms Command, which
 * starts the task without awaiting it.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
namespace NewEurovisionLyrics.Utils
{
    public class AsyncCommand : Command
	{
		public AsyncCommand(Func<Task> execute) : base(() => execute()) { }
		public AsyncCommand(Func<object, Task> execute) : base(value => execute(value)) { }
	}
}
