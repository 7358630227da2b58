using System;
using System.Collections.Generic;
using SearchReview;
using SearchReview.AppSettingsCore;
using Lanraren.Grid;
using TenTec.Windows.iGridLib;

namespace SearchReview
{
    /// <summary>
    /// List of all RI calibrants.
    /// </summary>
    public class RiCalibrationList : List<RiCalibration>
    {
        #region Properties

        bool _modified;

        /// <summary>
        /// Geta and sets if the list is modifed.
        /// </summary>
        public bool Modified
        {
            get
            {
                return _modified;
            }

            set
            {
                // The event fires on every assignment, even when the value is unchanged.
                _modified = value;
                if (OnModified != null)
                {
                    OnModified(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets and sets the modified events.
        /// </summary>
        public EventHandler OnModified { get; set; }

        #endregion

        /// <summary>
        /// Adds new item.
        /// </summary>
        /// <returns>New item.</returns>
        public RiCalibration AddNewItem()
        {
            RiCalibration item = new RiCalibration(this);
            Add(item);
            // Adding a row always marks the list modified. Only a caller setting Modified to false
            // clears it.
            Modified = true;

            return item;
        }
    }

    /// <summary>
    /// RI calibrant.
    /// </summary>
    public class RiCalibration
    {
        /// <summary>
        /// Null for rows made with the parameterless constructor. SetModified then throws
        /// NullReferenceException.
        /// </summary>
        public RiCalibrationList List;

        /// <summary>
        /// Initializes a new instance of the RiCalibration type.
        /// </summary>
        public RiCalibration()
        {
        }

        /// <summary>
        /// Initializes a new instance of the RiCalibration type.
        /// </summary>
        /// <param name="list">Owning list.</param>
        public RiCalibration(RiCalibrationList list)
        {
            // No property has an initializer, so a new calibrant has a null name and CAS and zero
            // RI and times. The grid formats show those zeros as empty cells. A FID time of
            // 12.3456 shows as 12.346.
            List = list;
        }

        /// <summary>
        /// Sets list to modified.
        /// </summary>
        public void SetModified()
        {
            List.Modified = true;
        }

        /// <summary>
        /// Compound name.
        /// </summary>
        [GridColumn("Compound")]
        [GridToolTip("Compound name")]
        [TsvAttribute]
        public String Name { get; set; }

        /// <summary>
        /// CAS number.
        /// </summary>
        [GridColumn("CAS")]
        [GridToolTip("CAS number")]
        [TsvAttribute]
        public String Cas { get; set; }

        /// <summary>
        /// Retention index.
        /// </summary>
        [GridColumn("RI")]
        [GridToolTip("Retention index")]
        [GridFormat("0;#;#")]
        [TsvAttribute]
        public Double Ri { get; set; }

        /// <summary>
        /// TIC retention time.
        /// </summary>
        [GridColumn("RT TIC")]
        [GridToolTip("TIC Retention time")]
        [GridFormat("0.000;#;#")]
        [TsvAttribute]
        public Double TicRt { get; set; }

        /// <summary>
        /// FID retention time.
        /// </summary>
        [GridColumn("RT FID")]
        [GridToolTip("FID Retention time")]
        [GridFormat("0.000;#;#")]
        [TsvAttribute]
        public Double FidRt { get; set; }

        /// <summary>
        /// Gets retention time.
        /// </summary>
        /// <returns>Retention time.</returns>
        public Double GetRt(ChromatogramType signal)
        {
            // -1 marks a signal with no stored time. It is not a real retention time.
            switch (signal)
            {
                case ChromatogramType.Fid:
                    return FidRt;

                case ChromatogramType.Tic:
                    return TicRt;

                default:
                    return -1.0f;
            }
        }

        /// <summary>
        /// Sets retention time.
        /// </summary>
        public void SetRt(ChromatogramType signal, Double value)
        {
            // Signals other than FID and total ion are ignored without error. This setter does not
            // mark the list modified, so callers must call SetModified themselves.
            switch (signal)
            {
                case ChromatogramType.Fid:
                    FidRt = value;
                    break;
                case ChromatogramType.Tic:
                    TicRt = value;
                    break;
            }
        }

    }
}
