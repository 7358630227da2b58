/*
 * Holds the batch's hits; NewHit makes a hit that adds itself here.
 */
namespace SearchReview {
  public class HitList : ItemList<Hit> {
    public HitList(Batch batch) : base(batch) {
    }
    internal Hit NewHit() => new Hit(this);
  }
}
