using System.Collections;
using System.IO;
using System.Linq;
using QRCoder;

namespace Aura.Common.QrCode
{
    public static class QrCode
    {
        /// <summary>
        /// PNG of the text, blockSize pixels per module, with borderBlockCount blank modules around it.
        /// </summary>
        public static MemoryStream Create(string text, int blockSize, int borderBlockCount)
        {
            using var data = new QRCodeGenerator().CreateQrCode(text, QRCodeGenerator.ECCLevel.M);
            // QRCoder's matrix carries a fixed quiet zone of 4 modules; it is swapped for borderBlockCount.
            var matrix = data.ModuleMatrix;
            var size = matrix.Count - 8 + 2 * borderBlockCount;
            var offset = 4 - borderBlockCount;
            data.ModuleMatrix = Enumerable.Range(0, size).Select(y => new BitArray(Enumerable.Range(0, size)
                .Select(x => y + offset >= 0 && x + offset >= 0 && y + offset < matrix.Count && x + offset < matrix.Count && matrix[y + offset][x + offset]).ToArray())).ToList();
            return new MemoryStream(new PngByteQRCode(data).GetGraphic(blockSize));
        }
    }
}
