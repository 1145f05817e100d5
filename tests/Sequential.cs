// The game's scripts share static state, as in one run of the game, so the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
