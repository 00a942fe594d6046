partial class Copyright_LorriVik_g2281
{
	internal sealed class DoEventsTracker
	{
		internal int _g3152 { get; private set; }
		internal void _g3153()
		{
			_g3152 = 0;
		}
		internal void _g3045()
		{
			++_g3152;
		}
		/// <summary>
		/// Passes the current count to RemoveLocalsFromScope and then decrements it; at zero
		/// nothing happens, so the count never goes negative.
		/// </summary>
		internal void _g3154()
		{
			if (_g3152 > 0)
			{
				_g2820._g2018.RemoveLocalsFromScope(_g3152);
				--_g3152;
			}
		}

		internal DoEventsTracker Clone
		{
			get { return (DoEventsTracker)MemberwiseClone(); }
		}
	}
}
