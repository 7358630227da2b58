/*
 * Checks the file and scan-information wrappers and the Transition type. A mocked IQuantMSScanInfo
 * supplies MRM transitions keyed by precursor, a polarity and selected m/z values. Two
 * QuantMSScanTypeInfo objects built on that mock feed a QuantMSScanFileInfo, which QuantFileInfo
 * wraps, and the values are read back through the IBDA interfaces. The second test covers
 * transition keys, the water-loss check and the argument combinations the constructor rejects.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;
using Moq;
using Xunit;

namespace Tests.Quant
{
    public class ScanInformationTests
    {
        [Fact]
        public void FileAndScanInformationWithMrmTransitions()
        {
            var source = new Mock<IQuantMSScanInfo>();
            // The dictionary is built with 300.1 first, yet MRMTransitions returns the 150.2
            // transitions first.
            source.Setup(s => s.GetMRMTransitions()).Returns(new Dictionary<double, List<Transition>>
            {
                { 300.1, new List<Transition> { new Transition(IonPolarity.Positive, 300.1, 200.0) } },
                { 150.2, new List<Transition> { new Transition(IonPolarity.Positive, 150.2, 132.2), new Transition(IonPolarity.Positive, 150.2, 90.0) } },
            });
            source.Setup(s => s.GetPolarity(MSScanType.MultipleReaction)).Returns(IonPolarity.Negative);
            source.Setup(s => s.GetSelectedMZs(MSScanType.MultipleReaction)).Returns(new List<double> { 150.2, 300.1 });

            var types = new List<QuantMSScanTypeInfo>
            {
                new QuantMSScanTypeInfo(MSScanType.Scan, source.Object),
                new QuantMSScanTypeInfo(MSScanType.MultipleReaction, source.Object),
            };
            var scanInfo = new QuantMSScanFileInfo(MSScanType.Scan | MSScanType.MultipleReaction, IonPolarity.Negative, types);
            IBDAFileInformation file = new QuantFileInfo("/data/S1.D", scanInfo, SeparationTechnique.Undefined, true, false);

            Assert.Equal("/data/S1.D", file.DataFileName);
            Assert.True(file.IsMSDataPresent());
            Assert.False(file.IsNonMSDataPresent());
            IBDAMSScanFileInformation ms = file.MSScanFileInformation;
            Assert.Equal(MSScanType.Scan | MSScanType.MultipleReaction, ms.ScanTypes);
            Assert.Equal(IonPolarity.Negative, ms.IonPolarity);
            Assert.Equal(2, ms.GetMSScanTypeInformation().Length);

            IBDAMSScanTypeInformation mrm = ms.GetMSScanTypeInformation(MSScanType.MultipleReaction);
            // The MRM type's polarity and m/z of interest come from the mock's MultipleReaction
            // setups.
            Assert.Equal(IonPolarity.Negative, mrm.IonPolarities);
            Assert.Equal(new[] { 150.2, 300.1 }, mrm.MzOfInterest);
            Assert.True(mrm.Contains(300.1));
            // A scan type that is not in the list gives null instead of throwing.
            Assert.Null(ms.GetMSScanTypeInformation(MSScanType.ProductIon));

            IRange[] transitions = ms.MRMTransitions;     // ordered by precursor
            Assert.Equal(3, transitions.Length);
            // Each range runs from precursor (Start) to product (End). The two 150.2 transitions
            // keep their listed order, 132.2 then 90.0.
            Assert.Equal(150.2, transitions[0].Start);
            Assert.Equal(132.2, transitions[0].End);
            Assert.Equal(90.0, transitions[1].End);
            Assert.Equal(300.1, transitions[2].Start);
        }

        [Fact]
        public void TransitionRulesAndKeys()
        {
            var t = new Transition(IonPolarity.Negative, 118.0, 100.0);
            // 118 - 100 = 18, the mass of water, so this counts as water loss, while a difference
            // of 18.01 already fails.
            Assert.True(t.IsLossOfWater);
            Assert.Equal(MSScanType.SelectedIon, t.ScanType);
            // The key joins the scan type, the polarity sign, the precursor and the product. A
            // two-argument transition defaults to SelectedIon. A one-argument transition defaults
            // to Scan and uses the precursor as the product.
            Assert.Equal("SelectedIon-118->100", t.Key);
            Assert.Equal("Scan+95.5->95.5", new Transition(95.5).Key);
            Assert.False(new Transition(118.01, 100.0).IsLossOfWater);

            // The constructor rejects a Scan transition with a separate product, Both as the
            // polarity, a NeutralLoss scan type and a zero precursor.
            Assert.Throws<ApplicationException>(() => new Transition(MSScanType.Scan, IonPolarity.Positive, 100, 80));
            Assert.Throws<ApplicationException>(() => new Transition(IonPolarity.Both, 100, 80));
            Assert.Throws<ApplicationException>(() => new Transition(MSScanType.NeutralLoss, IonPolarity.Positive, 100, 80));
            Assert.Throws<ApplicationException>(() => new Transition(0.0, 80));
        }
    }
}
