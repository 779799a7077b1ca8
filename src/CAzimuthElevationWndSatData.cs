/*
 * Plain record of four public fields, a PRN number, azimuth, elevation and an int used-in-solution
 * flag, all zeroed by the constructor.
 */
namespace PriraLor
{
    public class CAzimuthElevationWndSatData
    {       
           
        public int m_nPRN;                
        public double m_dAzimuth;          
        public double m_dElevation;        
        public int m_bUsedInSolution;
       
        public CAzimuthElevationWndSatData()
        {
            m_nPRN = 0; 
            m_dAzimuth = 0;
            m_dElevation = 0;
            m_bUsedInSolution = 0;
        }
    }
}
