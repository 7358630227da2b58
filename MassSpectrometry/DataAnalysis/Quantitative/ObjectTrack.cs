/*
 * Counts, per runtime type, how many objects were reported as created, disposed and finalized, so
 * that Dump can list types whose objects were not all disposed. The static methods lazily build
 * one shared instance through CheckInstance and update its dictionary under a single static lock.
 * Callers must report Created for a type before Disposed or Finalized, since those look the type
 * up with the dictionary indexer, which throws for an unknown key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Object tracking class for debugging purpose. It count dynamically created
	/// and finalized objects so that we can check if there are any leaked objects.
	/// 
	/// Clients are responsible for calling all these method within Debug configuration only.
	/// </summary> 
	public class ObjectTrack
	{
		static private ObjectTrack m_instance;

		// indexed by an object type.
		private Dictionary<Type, TrackInfo> m_objects ;

		ObjectTrack()
		{
			m_objects = new Dictionary<Type, TrackInfo>();
		}

		~ObjectTrack()
		{
		}

		/// <summary>
		/// Conditional("DEBUG") drops calls to this method from code compiled without the DEBUG
		/// symbol, so tracking costs nothing in other builds; the same holds for the three methods
		/// below.
		/// </summary>
		[Conditional("DEBUG")]
		static public void Created(object obj)
		{
			CheckInstance();
			Type t = obj.GetType();
			lock( s_lock)
			{
				TrackInfo info;
				if(m_instance.m_objects.ContainsKey(t))
				{
					info = m_instance.m_objects[t];
				}
				else
				{
					info = new TrackInfo();
					m_instance.m_objects.Add(t, info);
				}
				info.Created();
			}
		}

		[Conditional("DEBUG")]
		static public void Disposed(object obj)
		{
			CheckInstance();
			Type t = obj.GetType();
			lock( s_lock)
			{
				TrackInfo info = m_instance.m_objects[t];
				info.Disposed();
			}
		}

		[Conditional("DEBUG")]
		static public void Finalized(object obj)
		{
			CheckInstance();
			Type t = obj.GetType();
			lock( s_lock)
			{
				TrackInfo info  = m_instance.m_objects[t];
				info.Finalized();
			}
		}

		[Conditional("DEBUG")]
		static public void Dump()
		{
			// Nothing is written if no object was ever reported.
			if( m_instance == null)
			{
				return;
			}

			Debug.WriteLine("=========Object Track Dump ========", "unresolved");
			foreach(KeyValuePair<Type, TrackInfo> item in m_instance.m_objects)
			{
				TrackInfo info = item.Value;
				if( info.OK == false)
				{
					int created = info.NumCreated;
					int other = info.NumInstance + info.NumFinalized + info.NumDisposed ;
					string type = item.Key.ToString();
					Debug.WriteLine(string.Format("{0}, instance count {1}", type, created, info.NumInstance,
						info.NumDisposed, info.NumFinalized), "unresolved");
				}
			}
		}

		static private object s_lock = new object();

		static private void CheckInstance()
		{
			lock(s_lock)
			{
				if(m_instance == null)
				{
					m_instance = new ObjectTrack();
				}
			}
		}

		private class TrackInfo
		{
			int m_instance;
			int m_created;
			int m_disposed;
			int m_finalized;

			internal TrackInfo()
			{}

			internal bool OK
			{
				get
				{
					// A type counts as unresolved while any reported object is still live or any
					// was finalized instead of disposed: e.g. created 2, disposed 1, finalized 1
					// leaves a live count of 0 but still fails.
					return (m_instance == 0 && m_finalized == 0);
				}
			}

			internal void Created()
			{
				m_created ++;
				m_instance ++;
			}
			
			internal void Disposed()
			{
				m_disposed ++;
				m_instance --;
			}

			internal void Finalized()
			{
				m_finalized ++;
				m_instance --;
			}

			internal int NumCreated
			{
				get
				{
					return m_created;
				}
			}

			internal int NumInstance
			{
				get
				{
					return m_instance;
				}
			}

			internal int NumDisposed
			{
				get
				{
					return m_disposed;
				}
			}

			internal int NumFinalized
			{
				get
				{
					return m_finalized;
				}
			}
		}	// end class
	}
}
