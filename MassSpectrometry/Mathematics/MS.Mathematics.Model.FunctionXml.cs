/*
 * Writes a polynomial function to an XML element as attributes and reads it back. ToXml writes a
 * type marker, the coefficient count and one attribute per coefficient, named by appending the
 * index to a fixed prefix. FromXml takes the first sibling element with the requested name, checks
 * the type marker and rebuilds the coefficients in index order. It returns a FunctionLinear for
 * one or two coefficients and a FunctionPolynomial for more.
 */
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Mathematics
{
    public class FunctionXml
    {
        // Coefficients are attributes of node
        private const string anFunctionType = "FunctionType";
        private const string Polynomial = "Polynomial";

        private const string anCoeffCount = "CoeffCount";
        private const string anCoefficent = "Coefficent_";

        public static XmlElement ToXml(XmlDocument doc, IFunction function, string name)
        {
            XmlElement elem = doc.CreateElement(name);
            // FunctionLinear derives from FunctionPolynomial, so it is accepted too; any other
            // IFunction throws.
            if (!(function is FunctionPolynomial))
            {
                throw new System.Exception();
            }
            XmlAttribute att = null;
            att = doc.CreateAttribute(anFunctionType);
            att.Value = Polynomial;
            elem.Attributes.Append(att);
            double[] d = ((FunctionPolynomial)function).Coefficients;
            int count = d.Length;
            att = doc.CreateAttribute(anCoeffCount);
            att.Value = count.ToString();
            elem.Attributes.Append(att);
            // Coefficients {0.5, 2} yield CoeffCount="2" plus attributes with suffixes 0 and 1, in
            // the same order that FromXml reads them back.
            for (int i = 0; i < count; i++)
            {
                att = doc.CreateAttribute(anCoefficent + "" + i);
                att.Value = d[i].ToString();
                elem.Attributes.Append(att);
            }
            return elem;
        }

        /// <summary>
        /// Return function from sibling XmlElements
        /// Null if the function tag is not found
        /// </summary>
        public static IFunction FromXml(XmlNodeList siblings, string name)
        {
            XmlElement elem = null;
            // 
            // Note here we compare by names
            // 
            foreach (XmlElement e in siblings)
            {
                // The match is on the element's qualified name, so a namespace prefix must match
                // as well.
                if (e.Name == name)
                {
                    elem = e;
                    break;
                }
            }
            if (elem == null)
            {
                return null;
            }
            {
                XmlAttribute att = null;
                att = elem.Attributes.GetNamedItem(anFunctionType) as XmlAttribute;
                // A missing or unknown type marker yields null, the same result as a missing
                // element.
                if (att == null)
                {
                    return null;
                }
                if (att.Value != Polynomial)
                {
                    return null;
                }

                att = elem.Attributes.GetNamedItem(anCoeffCount) as XmlAttribute;
                int count = System.Int32.Parse(att.Value);
                {
                    // Create an instance of the function
                    double[] cc = null;
                    // A count of zero or less also yields null rather than an empty function.
                    if (count > 0)
                    {
                        cc = new double[count];
                        for (int i = 0; i < count; i++)
                        {
                            att = elem.Attributes.GetNamedItem(anCoefficent + "" + i) as XmlAttribute;
                            cc[i] = System.Double.Parse(att.Value);
                        }
                    }
                    else
                    {
                        return null;
                    }
                    // One or two coefficients always satisfy the FunctionLinear constructor's
                    // limit, so that constructor cannot throw here.
                    if (count <= 2)
                    {
                        return new FunctionLinear(cc);
                    }
                    return new FunctionPolynomial(cc);
                }
            }
        }
    }
}
