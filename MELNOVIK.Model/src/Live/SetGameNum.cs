/*
 * Holds a set number and a game number as one immutable value, ordered by set first and then by
 * game. The text form is the two integers joined by a hyphen: Parse reads it and ToString writes
 * it. TryParse wraps Parse and returns Empty on failure. Equality, hashing, the comparison
 * operators and both CompareTo overloads all work on the same two fields.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Live
{
    /// <summary>
    /// Only the two fields carry DataMember, so a data-contract serializer writes the fields rather
    /// than the properties.
    /// </summary>
    [DataContract]
    public struct SetGameNum : IEquatable<SetGameNum>, IComparable, IComparable<SetGameNum>
    {
        [DataMember]
        internal readonly int _setNum;
        [DataMember]
        internal readonly int _gameNum;
        public SetGameNum(int setNum, int gameNum)
        {
            this._setNum = setNum;
            this._gameNum = gameNum;
        }
        //parse a string in the form #-# (hyphen separated values) to return a specific value
        public static SetGameNum Parse(string s)
        {
            // "3-5" splits into two items, while a leading minus such as "-3-5" yields three items
            // and is rejected.
            string[] items = s.Split('-');
            if (items.Length != 2) { throw new Exception("Error converting string to SetGameNum. String must be two integers separated by a hyphen character."); }
            int n0;
            if (!int.TryParse(items[0], out n0)) { throw new Exception("Error converting string to SetGameNum. String must be two integers separated by a hyphen character."); }
            int n1;
            if (!int.TryParse(items[1], out n1)) { throw new Exception("Error converting string to SetGameNum. String must be two integers separated by a hyphen character."); }
            return new SetGameNum(n0, n1);
        }
        //parse a string in the form #-# (hyphen separated values) to return a specific value
        public static bool TryParse(string s, out SetGameNum result)
        {
            try
            {
                result = SetGameNum.Parse(s);
                return true;
            }
            catch
            {
                result = SetGameNum.Empty;
            }
            return false;
        }
        //the null value or empty value
        public static readonly SetGameNum Empty = new SetGameNum(0, 0);
        public int SetNum { get { return _setNum; } }
        public int GameNum { get { return _gameNum; } }
        public bool Equals(SetGameNum other)
        {
            return (_setNum == other._setNum) && (_gameNum == other._gameNum);
        }
        public override bool Equals(object obj)
        {
            if (obj is SetGameNum other)
            {
                return _setNum == other._setNum && _gameNum == other._gameNum;
            }
            else
            {
                return false;
            }
        }
        public static bool operator ==(SetGameNum x, SetGameNum y)
        {
            return (x.Equals(y));
        }
        public static bool operator !=(SetGameNum x, SetGameNum y)
        {
            return !(x.Equals(y));
        }
        public static bool operator <(SetGameNum x, SetGameNum y)
        {
            return (x.CompareTo(y) < 0);
        }
        public static bool operator >(SetGameNum x, SetGameNum y)
        {
            return (x.CompareTo(y) > 0);
        }
        public override int GetHashCode()
        {
            // XOR makes mirrored pairs collide, for example 2-3 and 3-2 both hash to 1; equal
            // values still always hash alike.
            return _setNum.GetHashCode() ^ _gameNum.GetHashCode();
        }
        public override string ToString()
        {
            return (_setNum.ToString() + '-' + _gameNum.ToString());
        }
        public int CompareTo(SetGameNum other)
        {
            // Only the sign is used: comparing 2-9 with 3-1 gives -1 from the sets, so the game
            // numbers matter only when the sets match.
            int comparison = _setNum - other._setNum;
            if (comparison == 0)
            {
                comparison = _gameNum - other._gameNum;
            }
            return comparison;
        }
        public int CompareTo(object obj)
        {
            // A non-SetGameNum argument makes the unboxing cast throw.
            return CompareTo((SetGameNum)obj);
        }
    }

}
