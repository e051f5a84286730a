namespace MELNOVIK.Model.Account
{
    /// <summary>
    /// None is zero, so an unset field reads as None rather than Unverified.
    /// </summary>
    public enum EmailStatus
    {
        None = 0,
        Unverified = 1,
        Verified = 2
    }

    public enum PlayerViewEnum
    {
        KYCWELCOME = 0
    }

    /// <summary>
    /// Byte-backed, and zero means Unverified, so a default record is unverified.
    /// </summary>
    public enum KycStatus : byte
    {
        Unverified = 0,
        Verified = 1,
        NotRequired = 2
    }

    /// <summary>
    /// No explicit values, so inserting a member renumbers every later one in stored integer data.
    /// </summary>
    public enum TicketType
    {
        Sports,
        Race,
        Contest,
        SportsContestWager,
        RaceContestWager,
        Alien
    }

    /// <summary>
    /// Values are positional; add new members only at the end so stored integers keep their
    /// meaning.
    /// </summary>
    public enum TicketSubType
    {
        NA,
        
        PariMutuelRace,

        BookRace,

        Sports,

        Card,

        PaidEntry,
        
        FreeEntry,

        PaidPrize,
        
        FreePrize,

        InProg
    }

    /// <summary>
    /// Transaction type constants
    /// </summary>
    public enum TransType
    {
        /// <summary>
        /// A ticket was sold. Ticket Sales are entries in the TmpTicketSales table which are internally
        /// converted to record in the the tables: TmpWagers, TmpFungibles, and SelectionLog
        /// </summary>
        TicketSold,
        
        /// <summary>
        /// A ticket was cashed. representing one or more wagers being won
        /// </summary>
        TicketCashed,

        /// <summary>
        /// A ticket was canceled
        /// </summary>
        TicketCanceled,

        /// <summary>
        /// A pari bet or Dice Bet was scored
        /// </summary>
        BetScored,

        /// <summary>
        /// A pari bet or Dice Bet was unscored
        /// </summary>
        BetUnscored,

        /// <summary>
        /// A voucher was issued
        /// </summary>
        VoucherIssued,

        /// <summary>
        /// A voucher was cashed
        /// </summary>
        VoucherCashed,

        /// <summary>
        /// Unused (kept for legacy DB data reason)
        /// </summary>
        VoucherAdd,
        
        /// <summary>
        /// Unused (kept for legacy DB data reason)
        /// </summary>
        VoucherDeduct,
        
        /// <summary>
        /// One or more wagers on a ticket were expired
        /// </summary>
        TicketExpired,
        
        /// <summary>
        /// One or more wagers on a ticket were unexpired
        /// </summary>
        TicketUnexpired,
        
        /// <summary>
        /// A voucher has expired
        /// </summary>
        VoucherExpired,

        /// <summary>
        /// A voucher had been unexpired
        /// </summary>
        VoucherUnexpired,

        /// <summary>
        /// Taxes are collected for various events..
        /// </summary>
        TaxCollected,

        /// <summary>
        /// Taxes for a sold ticket were refunded because the ticket was canceled, the race was descheduled, etc
        /// </summary>
        TaxRefunded,

        /// <summary>
        /// Members from here on have no comments but are still positional; their numbers follow
        /// from the order above them.
        /// </summary>
        AcctDeposit,
        AcctWithdrawal,
        BalanceForward,
        /// <summary>
        /// Payout for fantasy contest
        /// </summary>
        ContestPrize,

    	/// <summary>
    	/// Raw electronic cash in
    	/// </summary>
    	CashIn,
    	/// <summary>
    	/// Raw electronic cash out
    	/// </summary>
    	CashOut,
        /// <summary>
        /// Need to label the trans to determine actual third party usage
        /// </summary>
        Casino,

        /// <summary>
        /// Inserting before this line shifts its numeric value and every later one.
        /// </summary>
        Adjustment,

        /// <summary>
        /// NOT IN DB - management use only - until trans is inserted to db
        /// </summary>
        PosBalXfer,
	    
        RestrictedCash,
        
        NonRestrictedCash

    }


    /// <summary>
    /// The trailing comma is allowed; numbering still runs 0 to 3 in order.
    /// </summary>
    public enum CashType 
    {
        FreeCash,
        CashBack,
        WelcomeBonus,
        PromoCode,

    }


    /// <summary>
    /// Email is zero, so a default login type is Email.
    /// </summary>
    public enum LoginType
    {
        Email,
        AcctNumber
    }

    
    
}
