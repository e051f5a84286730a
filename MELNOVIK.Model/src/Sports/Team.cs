/*
 * Holds a team's name in four string variants plus three nullable ids; with no contract
 * attributes, Json.NET writes every public property.
 */
namespace MELNOVIK.Model.Sports
{
    public class Team
    {
            public string TeamName { get; set; }
            public string TeamNameXS { get; set; }
            public string TeamNameS { get; set; }
            public string TeamNameL { get; set; }
            public int? TeamId { get; set; }
            public int? DbsTeamId { get; set; }          
            public int? BwinTeamId { get; set; }
    }
}
