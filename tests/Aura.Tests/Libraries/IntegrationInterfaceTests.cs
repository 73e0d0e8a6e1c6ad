/*
 * Deserialises a minimal MenuUpdate document with XmlSerializer to check that a StockItem maps its
 * Canbemanufactured element to CanBeManufactured, next to Automanufacture.
 */
using System.Xml.Serialization;
using IntegrationInterface.Menus.AuraLegacy;

namespace Aura.Tests.Libraries;

public class IntegrationInterfaceTests
{
    [Fact]
    public void MenuUpdateStockItemReadsItsCanbemanufacturedElement()
    {
        var xml = "<MenuUpdate><Stock><StockItem><Automanufacture>N</Automanufacture><Canbemanufactured>Y</Canbemanufactured></StockItem></Stock></MenuUpdate>";

        var menu = (MenuUpdate)new XmlSerializer(typeof(MenuUpdate)).Deserialize(new StringReader(xml))!;

        Assert.Equal("N", menu.Stock[0].Automanufacture);
        Assert.Equal("Y", menu.Stock[0].CanBeManufactured);
    }
}
