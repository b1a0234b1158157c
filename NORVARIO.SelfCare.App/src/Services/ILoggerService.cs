/*
 * Logging contract for named trace events and for exceptions with extra context, plus Flush.
 */
using System;

namespace NORVARIO.SelfCare.App.Services
{
	public interface ILoggerService
	{
		void Trace(string eventName, string eventDetails);
		void Error(Exception ex, string additionalInfo);
		void Flush();
	}
}
