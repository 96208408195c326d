/*
 * Holds two entry points over arrhythmia definition data, and both have empty bodies, so calling
 * either leaves its ref arguments, including any null, exactly as they were.
 */
using CYTATIX.DECG.LAYER.TYPE;


namespace CYTATIX.DECG.LAYER.FUNCTION.WORK
{
    public class clsDECGLayerFunctionWork_clsDECGTypeArrhythmiaDefineInformation
    {
        public void LayerFunctionWork_clsDECGTypeArrhythmiaDefineInformation_Static(ref clsDECGTypeBeatDefineInformation DECGTypeBeatDefineInformation, ref clsDECGTypeArrhythmiaDefineInformation DECGTypeArrhythmiaDefineInformation)
        {
        }

        public void LayerFunctionWork_clsDECGTypeArrhythmiaDefineInformation_Free(ref clsDECGTypeArrhythmiaDefineInformation DECGTypeArrhythmiaDefineInformation)
        {
        }
    }
}
