/*
 * Makes the dashboard and needle materials glow with the parking lights. Awake turns the _EMISSION
 * keyword off on two of the materials. Every frame, all four materials get the keyword when the
 * feed's parking-light field is exactly "true", and lose it otherwise.
 */
using UnityEngine;

public class DashboardEmission : MonoBehaviour
{
    public ParserV6 ParserV6;

    public Material Dashboard;
    public Material Needles;
    public Material Needles_s;
    public Material Needles_s2;

    void Awake()
    {
        Dashboard.DisableKeyword("_EMISSION");
        Needles.DisableKeyword("_EMISSION");
    }
    void Update()
    {
        // Any exception, such as an unassigned material or parser, is swallowed without a log, and
        // the materials keep the state they had.
        try
        {




            if (ParserV6.Truck_lightsParkingOn == "true")
            {
                Dashboard.EnableKeyword("_EMISSION");
                
                Needles.EnableKeyword("_EMISSION");
                Needles_s.EnableKeyword("_EMISSION");
                Needles_s2.EnableKeyword("_EMISSION");


            }
            else
            {
                Dashboard.DisableKeyword("_EMISSION");
               
                Needles.DisableKeyword("_EMISSION");
                Needles_s.DisableKeyword("_EMISSION");
                Needles_s2.DisableKeyword("_EMISSION");
            }
        }
        catch
        {}
    }
}
