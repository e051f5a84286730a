/*
 * Live game progress states for several sports, grouped in numbered ranges by sport, plus which
 * side is serving.
 */
namespace MELNOVIK.Model.Live
{
    public enum GameProgressStatus : byte
    {
        Unknown = 0,
        // General
        NotStarted = 1,

        // Soccer
        H1 = 2,
        Halftime = 3,
        H2 = 4,

        // Basketball
        Q1 = 5,
        EndQ1 = 6,
        Q2 = 7,
        Q3 = 8,
        EndQ3 = 9,
        Q4 = 10,

        // Football
        P1 = 11,
        EndP1 = 12,
        P2 = 13,
        EndP2 = 14,
        P3 = 15,
        Final = 16,

        //Basketball OT
        EndReg = 17,
        OT = 18,

        OT1 = 19,
        EndOT1 = 20,

        OT2 = 21,
        FinalOT = 22,
        EndOT = 23,

        //Only soccer can have penalty
        Pen = 24,
        FinalPen = 25,

        // Baseball
        InningTop = 31,
        InningMid = 32,
        InningBot = 33,
        InningEnd = 34,

        // Tennis	
        Set1 = 41,
        Set2 = 42,
        Set3 = 43,
        Set4 = 44,
        Set5 = 45,
        Set6 = 46,
        Set7 = 47
    }

    public enum Serving : byte
    {
        /// <summary>
        /// Away is 0, so a default Serving value means the away side.
        /// </summary>
        Away = 0,
        Home = 1
    }

}
