/*
 * Declares callback signatures for a deconvolution run's start, finished steps and cancellation,
 * each with matching argument types.
 */
namespace SearchReview
{
	public delegate void DeconvolutionCancelledEventHandler(object sender, DeconvolutionCancelledEventArgs args);

	public delegate void DeconvolutionStartingEventHandler(object sender, DeconvolutionStartingEventArgs args);

	public delegate void DeconvolutionStepDoneEventHandler(object sender, DeconvolutionStepDoneEventArgs args);
}
