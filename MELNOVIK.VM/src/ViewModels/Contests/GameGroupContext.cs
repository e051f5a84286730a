/*
 * Value-style key that pairs a league name with a game date, used by Game to say which
 * league-and-day group it belongs to. Equality and hashing both compare the two fields.
 */
using System;
using MELNOVIK.Model.Contests;

namespace MELNOVIK.ViewModels.Contests
{
    public class GameGroupContext: IEquatable<GameGroupContext>
    {
        public GameGroupContext(string leagueName, DateTime gameDate)
        {
            LeagueName = leagueName;
            GameDate = gameDate;
        }

        public string LeagueName { get; }
        public DateTime GameDate { get; }

        public bool Equals(GameGroupContext other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this,other))
            {
                return true;
            }

            // string.Equals is ordinal and case-sensitive, and two null names count as equal.
            // DateTime equality compares ticks only, not Kind.
            if (string.Equals(LeagueName, other.LeagueName))
            {
                return GameDate.Equals(other.GameDate);
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // An exact type match is required, so an instance of a derived type never equals a
            // base instance.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((GameGroupContext)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply by 397 overflow silently, and a null league name hashes
            // as 0.
            unchecked
            {
                return ((LeagueName != null ? LeagueName.GetHashCode() : 0) * 397) ^ GameDate.GetHashCode();
            }
        }
    }
}
