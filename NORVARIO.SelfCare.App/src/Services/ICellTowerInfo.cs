/*
 * Platform service returning cell information and cell location as strings.
 */
namespace NORVARIO.SelfCare.App.Services
{
    public interface ICellTowerInfo
    {
        string GetCellInfo();
        string GetCellLocation();
    }
}
