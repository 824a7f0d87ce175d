/*
 * Declares an empty class that has only a default constructor and holds no state or behaviour.
 */
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Core;

namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
public class RiskBuilder
{
    public RiskBuilder()
    {
    }
    
}
}
