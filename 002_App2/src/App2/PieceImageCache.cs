using CChessOpen;
using SkiaSharp;
using System.Collections.Generic;
using XFoundationOpen;

namespace App2
{
    // 棋盘图片缓存
    internal class PieceImageCache
    {
        /// <summary>
        /// Keyed by resource name. A failed decode is stored as null and is not retried.
        /// </summary>
        private Dictionary<string, SKImage?> images = new();

        /// <summary>
        /// One cache shared by the whole application.
        /// </summary>
        public static readonly PieceImageCache Instance = new();

        public SKImage? GetImage(EBoardImageType aImageType, EChessColor aColor = EChessColor.Invalid)
        {
            string key;
            // These four emblem images have no color variant, so the enum text alone is their key.
            if (aImageType == EBoardImageType.ChuJu || aImageType == EBoardImageType.HaoJu || aImageType == EBoardImageType.XianLing || aImageType == EBoardImageType.XinggeGu)
            {
                key = XEnum.GetText(aImageType);
            }
            else
            {
                // Colored images need a color. Invalid returns null without touching the cache.
                if (aColor == EChessColor.Invalid)
                {
                    return null;
                }
                // Red takes an R prefix, and every other color takes B.
                key = (aColor == EChessColor.Red ? "R" : "B") + XEnum.GetText(aImageType);
            }
            if (!images.ContainsKey(key))
            {
                // Loaded only on the first request. Later calls for the same key return the stored
                // image.
                SKImage? image = SKImage.FromEncodedData(IAssetProvider.GetCurrent().LoadResource(key));
                images.Add(key, image);
            }
            return images[key];
        }

        public SKImage? GetImage(EPieceType aPieceType)
        {
            EBoardImageType imageType;
            // Red and black pieces of the same kind share one image type; the color is taken from
            // the piece type.
            if (aPieceType == EPieceType.RedKing || aPieceType == EPieceType.BlackKing)
            {
                imageType = EBoardImageType.King;
            }
            else if (aPieceType == EPieceType.RedAdvisor || aPieceType == EPieceType.BlackAdvisor)
            {
                imageType = EBoardImageType.Advisor;
            }
            else if (aPieceType == EPieceType.RedBishop || aPieceType == EPieceType.BlackBishop)
            {
                imageType = EBoardImageType.Bishop;
            }
            else if (aPieceType == EPieceType.RedKnight || aPieceType == EPieceType.BlackKnight)
            {
                imageType = EBoardImageType.Knight;
            }
            else if (aPieceType == EPieceType.RedRook || aPieceType == EPieceType.BlackRook)
            {
                imageType = EBoardImageType.Rook;
            }
            else if (aPieceType == EPieceType.RedCannon || aPieceType == EPieceType.BlackCannon)
            {
                imageType = EBoardImageType.Cannon;
            }
            else if (aPieceType == EPieceType.RedPawn || aPieceType == EPieceType.BlackPawn)
            {
                imageType = EBoardImageType.Pawn;
            }
            else
            {
                // Anything that is not one of the seven piece kinds, such as an empty square, has
                // no image.
                return null;
            }
            return GetImage(imageType, OpenTools.PieceToPieceColor(aPieceType));
        }
    }
}
