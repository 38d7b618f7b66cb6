/// <summary>
/// Lazy singleton. The first access creates one T, double-checked under a shared lock.
/// </summary>
public class Single<T> where T : class,new() {
	private static T m_instance;
	private static readonly object m_lock = new object();
	public static T Instance {
		get {
			if (m_instance == null) {
				
				lock (m_lock) {
					if (m_instance == null) {
						m_instance = new T ();
					}
				}
				
			}
			return m_instance;
		}
	}
	
}
