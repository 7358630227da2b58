/*
 * Holds a fixed table of per-element weights keyed by element symbol, e.g. 1 for C, 0.5 for N and
 * -0.5 for H and halogens; lookups are case-sensitive exact matches.
 */
using System.Collections.Generic;

namespace Biochemistry
{
	public class DoubleBondEquivalency
	{
	    private readonly Dictionary<string, float> _data = new Dictionary<string, float>(32);

	    public DoubleBondEquivalency()
	    {
	      _data.Add("H", -0.5f);
	      _data.Add("Na", -0.5f);
	      _data.Add("F", -0.5f);
	      _data.Add("Cl", -0.5f);
	      _data.Add("I", -0.5f);
	      _data.Add("Br", -0.5f);
	      _data.Add("C", 1);
	      _data.Add("Si", 1);
	      _data.Add("N", 0.5f);
	      _data.Add("P", 0.5f);
	      _data.Add("As", 0.5f);
	      _data.Add("O", 0);
	      _data.Add("S", 0);
           _data.Add("B", 0.5f);
	    }
	    public float GetValue(string element)
	    {
	      object valueObject = null;
	      if (_data.ContainsKey(element))
	        valueObject = _data[element];
	      if (valueObject != null)
	        return (float) valueObject;
	      // Unlisted symbols such as "Fe" or lowercase "c" yield NaN, which turns any sum using it
	      // into NaN.
	      return float.NaN;
	    }
	}
}
