using Xunit;

// The forms under test share Mono's one Windows Forms thread state: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
