using System.Diagnostics;

namespace AlroTix.CodeSamples
{
	/// <summary>
	/// Shows the trace on the console, then runs the composite logger sample.
	/// </summary>
	class Program
	{
		static void Main()
		{
			Trace.Listeners.Add(new ConsoleTraceListener());
			new CompositeLoggerSample().MyMethod();
		}
	}
}
