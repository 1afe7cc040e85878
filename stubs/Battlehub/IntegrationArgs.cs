// Stand-in for Battlehub's integration package (not here): the empty argument class that
// src/Battlehub/Integration/Integration.cs names.
namespace Battlehub.Integration
{
    public class IntegrationArgs { }
}
