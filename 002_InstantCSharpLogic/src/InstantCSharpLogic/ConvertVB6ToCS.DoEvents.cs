partial class ConvertVB6ToCS
{
	private sealed class DoEventsTracker
	{
		internal int _invocationCount { get; private set; }
		internal void Reset()
		{
			_invocationCount = 0;
		}
		internal void Increment()
		{
			++_invocationCount;
		}
		internal void Release()
		{
			if (_invocationCount > 0)
			{
				ConversionSettings.Current.RegisterDoEvents(_invocationCount);
				--_invocationCount;
			}
		}

		internal DoEventsTracker Clone
		{
			get { return (DoEventsTracker)MemberwiseClone(); }
		}
	}
}
