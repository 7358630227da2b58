/*
 * Stores peaks in an ArrayList and presents them to OrderedXY as points with x = location and y =
 * height. GetX and GetY sort by location before reading. A flag lets that sort be skipped until
 * peaks are added or the list is sorted by intensity, so indexes used through OrderedXY refer to
 * location order. The list also bins heights into an image over bin starts set beforehand, finds
 * which of its peaks are absent from a sub-list, and carries a retention time and a calibration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Mathematics;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
  
namespace BasicTypes
{
	public class PeakList: OrderedXY, ISpectrum, IEnumerable
	{
		public PeakList()
		{ 
		    this.m_peaks = new ArrayList();
        }

        public PeakList(int size, float rt)
        {
		    this.m_peaks = new ArrayList(size);
            this._rt = rt;
        }

        /// <summary>
        /// Each spectral peak becomes a Peak2D with both locations at its centroid m/z and Normal
        /// flags.
        /// </summary>
        public PeakList(IList<SpectralPeak>peaks):this()
        {
            for (int i=0,count=peaks.Count;i<count;i++)
            {
                double mz = peaks[i].CentroidMZ;
                Peak2D pk = new Peak2D(mz,mz, peaks[i].Height, Peak.Tag.Normal);
                Add(pk);
            }
        }

        public override double GetX(int index)
        {
            // Sorting here can reorder the list, so an index obtained from this[] before a GetX or
            // GetY call may name a different peak afterwards.
            this.Sort(SortingType.ByLocation);
            return this[index].Location;
        }
    
        public override float GetY(int index)
        {
            this.Sort(SortingType.ByLocation);
            return this[index].Height;
        }
    
        public ArrayList Peaks
        {
            get { return this.m_peaks; }
        }
    
        /// <summary>
        /// GetImage reads these starts through FindBin, so they must be set first; bin i runs up to
        /// the start at i + 1.
        /// </summary>
        public void SetBins(float[] binStarts)
        {
            this._binStarts = binStarts;
        }

        public double LocationSpan
        {
            get
            {
                if (Length == 0) 
                {
                    return 0.0;
                }
                this.Sort(PeakList.SortingType.ByLocation);
                return ((Peak) this.m_peaks[this.Length - 1]).Location - ((Peak) this.m_peaks[0]).Location;
            }
        }
  
        public TOFCalib Calib
        {
            get { return this._calib; }
            set { this._calib = value; }
        }

        public override int Length
        {
            get { return this.m_peaks.Count; }
        }

        public Peak this[int i]
		{
			get { return (Peak)this.m_peaks[i]; }
		}

		/// <summary>
		/// Only a repeated ByLocation sort is skipped; ByIntensity always sorts. ArrayList sorting
		/// is not stable, so peaks with equal keys may change order.
		/// </summary>
		public void Sort(SortingType type)
		{
            if (type == SortingType.ByLocation && this._sortedByLocation)
            {
                return;
            }
			this.m_peaks.Sort(new Comparer(type));
            this._sortedByLocation = type == SortingType.ByLocation;
        }

        public float RT
        {
            get { return _rt; }
            set { _rt = value; }
        }

        /// <summary>
        /// Walks the ArrayList captured at creation, so a later KeepRange, which replaces that
        /// list, does not affect an enumerator already made. Current is valid only after MoveNext
        /// has returned true.
        /// </summary>
        private class PeakListEnumerator : IEnumerator
        {
            private ArrayList _pklist;
            int pos = -1;

            public PeakListEnumerator(ArrayList pklist)
            {
                this._pklist = pklist;
            }

            public object Current
            {
                get
                {
                    return this._pklist[pos];
                }
            }

            public bool MoveNext()
            {
                pos++;
                return (pos < this._pklist.Count);
            }

            public void Reset()
            {
                this.pos = -1;
            }
        }

        public int SignalCount 
        { 
            get { return m_peaks.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return new PeakListEnumerator(this.m_peaks);
        }

        public void Add(Peak p)
        {
            this._sortedByLocation = false;
            this.m_peaks.Add(p);
        }

        public void AddRange(IList peaks)
        {
            this._sortedByLocation = false;
            this.m_peaks.AddRange(peaks);
        }

        public void Add(PeakList peaks)
        {
            this._sortedByLocation = false;
            foreach (Peak pk in peaks)
            {
                this.m_peaks.Add(pk);
            }
        }

        /// <summary>
        /// Keeps count peaks starting at startIndex in their current order, so the sorted flag
        /// stays valid. The indexes refer to whatever order the list is in now.
        /// </summary>
        public void KeepRange(int startIndex, int count)
        {
            this.m_peaks = this.m_peaks.GetRange(startIndex, count);
        }

        public float MaxHeight
        {
            get
            {
                float max = 0;
                foreach (Peak p in this.m_peaks)
                {
                    float h = p.Height;
                    max = max >= h ? max : h;
                }
                return max;
            }
        }

        public void TrimToSize()
        {
            this.m_peaks.TrimToSize();
        }

		/// <summary>
		/// Peaks are visited in location order, and FindBin resumes from the previous peak's bin,
		/// so bins only move forward. Peaks below binRange.Min are skipped, and the loop stops at
		/// the first bin past Max.
		/// </summary>
		public float[] GetImage(RangeInt binRange)
		{
			float[] image = new float[binRange.Span];
			this.Sort(SortingType.ByLocation);
            int curBin = 0;
			foreach (Peak peak in this.m_peaks)
			{
				curBin = this.FindBin(peak.Location, curBin);
				if (curBin >= binRange.Min)
				{
				    if (curBin > binRange.Max) break;
					
					image[curBin - binRange.Min] += peak.Height;
				}
			}
			return image;
		}

        public float SummedHeight
        {
            get { return this.SummedIntensity; }
        }

        public float CalculateSummmedHeight(RangeDouble xRange, ref int searchStartSignalIndex)
        {
            this.Sort(SortingType.ByLocation);
            return this.SumIntensity(xRange, ref searchStartSignalIndex);
        }

        /// <summary>
        /// Peak does not override Equals, so this removes the same object rather than another peak
        /// with equal values; the order of the rest is kept.
        /// </summary>
        public void Remove(Peak pk)
        {
            this.m_peaks.Remove(pk);
        }

        /// <summary>
        /// Returns the peaks of this list that are not the very same objects in subList. Both lists
        /// are sorted, so one cursor moves forward through subList for the whole pass.
        /// </summary>
        public PeakList GetDifference(PeakList subList)
        {
            this.Sort(SortingType.ByLocation);
            subList.Sort(SortingType.ByLocation);

            int cursorIndex = 0;
            PeakList difference = new PeakList();
            foreach (Peak p in this.m_peaks)
            {
                if (FindPeak(subList, p, ref cursorIndex) < 0)
                {
                    difference.Add(p);
                }
            }
            return difference;
        }

        /// <summary>
        /// Returns the index of peak itself in peaks, or -1. On a hit, the cursor moves past it. On
        /// reaching a larger location, the cursor stops there, since later peaks are no smaller.
        /// Example: subList B(2), D(4), F(6) against A(1), B(2), C(3), D(4) yields A and C.
        /// </summary>
        private static int FindPeak(PeakList peaks, Peak peak, ref int searchStart)
        {
            int count = peaks.Length;
            int removedAt = -1;
            double loc = peak.Location;
            int nextSearchStart = searchStart;
            for (int i = searchStart; i < count; i++)
            {
                Peak p = peaks[i];
                if (p == peak)
                {
                    removedAt = i;
                    nextSearchStart = i + 1;
                    break;
                }
                else if (p.Location > loc)
                {
                    nextSearchStart = i;
                    break;
                }
            }
            searchStart = nextSearchStart;
            return removedAt;
        }
		
        /// <summary>
        /// Returns the first bin from startBin whose next start is at or above loc, so a location
        /// equal to a start falls in the lower bin. Example: starts {0, 10, 20, 30} put 5 and 10 in
        /// bin 0, 15 in bin 1, and 25 or 100 in bin 2.
        /// </summary>
        private int FindBin(double loc, int startBin)
		{
			int lastBin   = this._binStarts.Length - 1;
			int targetBin = lastBin - 1;

			for (int i = startBin; i < lastBin - 1; i++)
			{
				if (this._binStarts[i + 1] >= loc)
				{
					targetBin = i;
					break;
				}
			}

			return targetBin;
		}

        protected ArrayList m_peaks;
        private bool _sortedByLocation;
        private float[] _binStarts;
        private float _rt;
        private TOFCalib _calib;
 
        public enum SortingType
		{
            ByLocation,
            ByIntensity,
		};

        public class Comparer : IComparer, IComparer<Peak>
        {
            private SortingType _type;
            public Comparer(SortingType type)
            {
                this._type = type;
            }

            public int Compare(object o1, object o2)
            {
                Peak p1 = (Peak)o1;
                Peak p2 = (Peak)o2;
                return Compare(p1, p2);
            }

            /// <summary>
            /// Orders ascending by location or by height. The same object compares as 0, and NaN
            /// compares equal to everything.
            /// </summary>
            public int Compare(Peak p1, Peak p2) 
            {
                if (p1 == p2) return 0;

                double l1 = 0, l2 = 0;
                switch (this._type) 
                {
                    case SortingType.ByLocation:
                        l1 = p1.Location;
                        l2 = p2.Location;
                        break;
                    case SortingType.ByIntensity:
                        l1 = p1.Height;
                        l2 = p2.Height;
                        break;
                } 

                int result = 0;
                if (l1 < l2)
                {
                    result = -1;
                }
                else if (l1 > l2)
                {
                    result = 1;
                }
                return result;
            } 
        };
    }
}
