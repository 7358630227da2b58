using Lanraren.Grid;
using System;
using System.Linq;

namespace SearchReview
{
    /// <summary>
    /// Event to inform that a new sample was added to the batch
    /// </summary>
    public class SampleEventArgs : EventArgs {

        /// <summary>
        /// Initializes a new instance of SampleEventArgs
        /// </summary>
        /// <param name="sample">The sample</param>
        public SampleEventArgs(Sample sample) { Sample = sample; }


        /// <summary>
        /// Gets the sample
        /// </summary>
        public Sample Sample { get; }
    }

    /// <summary>
    /// Event to inform that a new samples was added to the batch
    /// </summary>
    public class SamplesEventArgs : EventArgs {

        /// <summary>
        /// Initializes a new instance of SamplesEventArgs
        /// </summary>
        /// <param name="samples">The samples</param>
        public SamplesEventArgs(Sample[] samples) { Samples = samples; }


        /// <summary>
        /// Gets the samples
        /// </summary>
        public Sample[] Samples { get; }
    }


    /// <summary>
    /// List of logs
    /// </summary>
    public class LogList : ItemList<Log>
    {
        /// <summary>
        /// Initializes a new instance of LogList
        /// </summary>
        /// <param name="batch"></param>
        public LogList(Batch batch) : base (batch)  { }

        /// <summary>
        /// Gets the list of Log objects
        /// </summary>
        /// <returns>List of Log objects</returns>
        public Log [] GetLogs()
        {
            // The result is a new array, so callers can enumerate it while the list itself
            // changes.
            return this.Cast<Log>().ToArray();
        }
        internal Log NewLog()
        {
            // The constructor both builds the log and adds it to this list, so the caller must not
            // add it again.
            return new Log(this);
        }

    }

    /// <summary>
    /// Log
    /// </summary>
    public class Log : Item
        

    {
        private DateTime _time;
        private string _user;
        private string _comment;

        /// <summary>
        /// Initializes a new instance of Log
        /// </summary>
        /// <param name="list"></param>
        public Log(IItemList list)
        {
            // The cast requires a LogList. Unlike Hit, this constructor does not chain to the
            // parameterless one.
            List = (LogList)list;
            list.Add(this);
        }

        /// <summary>
        /// Initializes a new instance of Log
        /// </summary>
        /// 
        public Log() { }


        /// <summary>
        /// Gets or sets the time
        /// </summary>
        [GridColumn("Time")]
        [GridToolTip("Date and time of log entry")]
        [GridReadOnly]
        [Tsv]
        public DateTime Time
        {
            get
            {
                return _time;
            }
            set
            {
                // Setting the same time returns early, so the batch is marked modified only on a
                // real change.
                if (_time == value) return;
                _time = value;
                OnModified();
            }
        }
        /// <summary>
        /// Gets or sets the user name
        /// </summary>
        [GridColumn("User")]
        [GridToolTip("User name")]
        [GridReadOnly]
        [Tsv]
        public string User
        {
            get
            {
                return _user;
            }
            set
            {
                // Setting the same user returns early, so the batch is marked modified only on a
                // real change.
                if (_user == value) return;
                _user = value;
                OnModified();
            }
        }
        /// <summary>
        /// Gets or set the user comment
        /// </summary>
        [GridColumn("Comment")]
        [GridToolTip("User comment")]
        [GridReadOnly]
        [Tsv]
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                // Strings are compared by value here, so assigning an equal comment does not mark
                // the batch modified.
                if (_comment == value) return;
                _comment = value;
                OnModified();
            }
        }

        /// <summary>
        /// No reference happens for a log
        /// </summary>
        /// <returns></returns>
        public override void ReReference()
        {
            // A log holds only plain values with no links to other items, so there is nothing to
            // restore after loading.
            return;
        }

        /// <summary>
        /// No Indexing happens for a log
        /// </summary>
        /// <returns></returns>
        public override void ReIndex()
        {
            // With no references to other items there are no indexes to save.
            return;
        }
    }


    /// <summary>
    /// List of lineups
    /// </summary>
    public class LineupList : ItemList<Lineup>
    {
        /// <summary>
        /// Initializes a new instance of LineupList
        /// </summary>
        /// <param name="batch">The batch owning the list</param>
        internal LineupList(Batch batch)
            : base(batch) { }

        internal Lineup NewLineup()
        {
            // The Lineup constructor receives this list, and creation stays internal so that
            // lineups are made only through the owning batch's list.
            return new Lineup(this);
        }


    }
}
