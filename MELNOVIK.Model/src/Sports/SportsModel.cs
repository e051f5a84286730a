using System;

namespace MELNOVIK.Model.Sports
{
	/// <summary>
	/// Positional from zero; TNT is last and must stay after the real sports to keep their numbers.
	/// </summary>
	public enum Sport
	{
		NFL,
		CFB,
		NBA,
		CBB,
		MLB,
		NHL,
		SOC,
		MU,

        // TNT for sport used for tested accts
        TNT,

        // No sport given
        None
    }
    public enum Period
	{
		Game,					// Full Game
		H1,						// 1st Half
		H2,						// 2nd Half
		Q1,						// 1st Quarter
		Q2,						// 2nd Quarter
		Q3,						// 3rd Quarter
		Q4,						// 4th Quarter
		P1,						// 1st Period
		P2,						// 2nd Period
		P3,						// 3rd Period
		OT						// Overtime
	}

	/// <summary>
	/// NoBet is third here, index 2; the note gives another system's value of 0, so map it
	/// explicitly.
	/// </summary>
	public enum TntResult
	{
		Lose,
		Win,
		NoBet,	// Agent value. NoBet = 0
		None
	}

	/// <summary>
	/// The statuses a wager may have.
	/// </summary>
	public enum WagerResult
	{
		Pending,
		Win,
		/// <summary>
		/// The notes give another system's numbering; positions here differ and need explicit
		/// mapping.
		/// </summary>
		WinHalf,	// Agent value. WinHalf = 0
		Lose,
		LoseHalf,
		Push,	// Agent value. Push = 0
		NoBet,
        NoBetCanceled, //removed from wager page 
        NoBetPitchChg,
        NoBetShort,
        Void,  //used for wagers that will never score that have been manually settled
        Invalid,
        Uncalc
	}

	public enum RiskWin
	{
		Auto,
		Win,
		Risk
	}

	/// <summary>
	/// The types of wagers a patron can make.
	/// </summary>
	public enum WagerType
	{
		Straight,
		Parlay,
		RoundRobin,
		KeyParlay,
		Teaser,
        Card,
        IfBet
	}

	/// <summary>
	/// Each flag is a distinct bit, so combinations OR together, e.g. VpsHps | OverUnder gives
	/// 0x03.
	/// </summary>
	[Flags]
	public enum AllowedGameHookupFlags
	{
		VpsHps = 0x01,
		OverUnder = 0x02,
		VpsOver = 0x04,
		VpsUnder = 0x08,
		HpsOver = 0x10,
		HpsUnder = 0x20,
		VmlOver = 0x40,
		VmlUnder = 0x80,
		HmlOver = 0x100,
		HmlUnder = 0x200,
		DrawOver = 0x400,
		DrawUnder = 0x800,
		TotalO_Line_O = 0x1000,
		TotalO_Line_U = 0x2000,
		TotalE_Line_O = 0x4000,
		TotalE_Line_U = 0x8000,
		TotalO_TeamTotal = 0x10000,
		TotalE_TeamTotal = 0x20000
	}

	/// <summary>
	/// The statuses a game may have.
	/// </summary>
	public enum GameStat
	{
		Open,
		Off,
		Started,
		Final,
		Canceled
	}

	public enum TieBehavior
	{
		Demote,
		Win,
		Lose,
		NoBet
	}

	public enum PitchChanged
	{
		Neither,
		Visitor,
		Home,
		Both
	}

	public enum ListedPitcher
	{
		Action,
		Visitor,
		Home,
		Both,
		Unknown,
		NoAction
	}

	/// <summary>
	/// The types of odds plays which are available for a game
	/// </summary>
	public enum GamePlay
	{
		/// <summary>
		/// Visitor Team Spread
		/// </summary>
		VSpread,
		/// <summary>
		/// Home Team Spread
		/// </summary>
		HSpread,
		/// <summary>
		/// Total Over
		/// </summary>
		Over,
		/// <summary>
		/// Total Under
		/// </summary>
		Under,
		/// <summary>
		/// Visitor Team Moneyline
		/// </summary>
		VML,
		/// <summary>
		/// Home Team Moneyline
		/// </summary>
		HML,
		/// <summary>
		/// Soccer Draw
		/// </summary>
		Draw,
        /// <summary>
        /// Card line total over (a second total, besides Over/Under, on cards)
        /// </summary>
        Line_Over = 7,
        /// <summary>
        /// Card line total under
        /// </summary>
        Line_Under = 8,
        /// <summary>
        /// Team total
        /// </summary>
        TeamTotal = 9,
        /// <summary>
        /// Contest pick left out (punted) by the player
        /// </summary>
        Punt = 10,
        /// <summary>
        /// Members before this run 0 to 6; 12 and 255 are fixed, leaving 7 to 11 free.
        /// </summary>
        CorrectTotalScore = 12,
        None = 255
	}

	public enum OddsFormat
	{
		Moneyline,
		Decimal
	};

	public enum PayTablePresentation
	{
		To1,
		For1,
		To2,
		For2
	}

	public enum CRMStatus
	{
		Sapphire,
		Pearl,
		Gold,
		Platinum,
		NOIR
	}

	public enum CardClass
    {
		PointSpreadTotal,
		Moneyline,
		All,
		Selections
    }
}
