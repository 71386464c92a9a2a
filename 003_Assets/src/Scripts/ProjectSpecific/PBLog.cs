// The log PBInfo keeps (PBInfo.Log): writes through the function it is made with, e.g. new PBLog(Debug.Log).
public class PBLog
{
	public delegate void LogDelegate(string message);

	private LogDelegate m_log;

	public PBLog(LogDelegate log)
	{
		m_log = log;
	}

	public void Write(string message)
	{
		if(m_log != null) {
			m_log(message);
		}
	}
}
