using Xunit;

// The game keeps its state in statics (GamePref, scenes, delays), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
