/*
 * Declares a stream-serialized item collection with re-indexing, modification tracking and access
 * to a Batch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SearchReview
{
  public interface IItemList : IEnumerable
  {
    Type GetType();
    
    void ReadFromStream(Stream stream);
    /// <summary>
    /// Cached values are written unless the caller passes false.
    /// </summary>
    void WriteToStream(Stream stream, bool includeCachedValues = true);
    void ReIndexPrimary();
    void ReReference();
    void ReIndex();
    void Clear();
    void Add(Item item);
    void SetItemModified();
    void SetListModified();
    void InvokeChangeHandlers();
    void ClearModified();

    Batch GetBatch();
  }
}
