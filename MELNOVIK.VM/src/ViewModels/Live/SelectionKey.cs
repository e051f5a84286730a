/*
 * An immutable key that identifies one bet selection by game, prop and position. Its equality
 * compares all three fields, and its hash mixes all three, so equal keys always hash alike. That
 * lets it serve as a dictionary or set key.
 */
using System;

namespace MELNOVIK.ViewModels.Live
{
    public struct SelectionKey : IEquatable<SelectionKey>
    {
        public static readonly SelectionKey Empty = new SelectionKey(0, 0, 0);

        private readonly int _gameId;
        private readonly int _propId;
        private readonly int _position;

        public SelectionKey(int gameId, int propId, int position)
        {
            _gameId = gameId;
            _propId = propId;
            _position = position;
        }

        public int GameId => _gameId;

        public int PropId => _propId;

        public int Position => _position;

        public bool Equals(SelectionKey other)
        {
            return _gameId == other._gameId && _propId == other._propId && _position == other._position;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            return obj is SelectionKey && Equals((SelectionKey)obj);
        }

        public override int GetHashCode()
        {
            // Each step multiplies by 397 before the XOR so that the fields land at different
            // weights; overflow wraps in the default unchecked context. For (1, 2, 3): 1*397 =
            // 397, 397^2 = 399, 399*397 = 158403, 158403^3 = 158400.
            return (((_gameId * 397) ^ _propId) * 397) ^ _position;
        }

        public static bool operator ==(SelectionKey x, SelectionKey y)
        {
            return x.Equals(y);
        }

        public static bool operator !=(SelectionKey x, SelectionKey y)
        {
            return !x.Equals(y);
        }
    }
}
