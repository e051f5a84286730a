/*
 * An NSObject subclass that holds six string values, each set through a property that has no
 * getter. The constructor binds this managed object to a native object that already exists.
 */
using System;
using Foundation;

namespace MELNOVIK.iOS.Controls
{
	public class IndigoObj : NSObject
	{
		private string _sport;
		private string _league;
		private string _leagueGroup;
		private string _gameId;
		private string _inPlay;
		private string _leagueId;
		/// <summary>
		/// Casts the nint handle to IntPtr for the NSObject base constructor, which wraps the
		/// native object at that handle.
		/// </summary>
		public IndigoObj(nint intptr) : base((IntPtr)intptr)
		{
		}

		public string Sport
		{
			set => _sport = value;
		}

		public string League
		{
			set => _league = value;
		}

		public string LeagueGroup
		{
			set => _leagueGroup = value;
		}

		public string GameId
		{
			set => _gameId = value;
		}

		public string InPlay
		{
			set => _inPlay = value;
		}

		public string LeagueId
		{
			set => _leagueId = value;
		}
	}
}
