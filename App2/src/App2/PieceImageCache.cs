/*
 * Loads board and piece images on first request through the current asset provider and keeps them
 * in a dictionary keyed by resource name, so each name is loaded once. Callers share the single
 * static Instance.
 */
using CChessOpen;
using SkiaSharp;
using System.Collections.Generic;
using XFoundationOpen;

namespace App2
{
    // 棋盘图片缓存
    internal class PieceImageCache
    {
        private Dictionary<string, SKImage?> images = new();

        public static readonly PieceImageCache Instance = new();

        public SKImage? GetImage(EBoardImageType aImageType, EChessColor aColor = EChessColor.Invalid)
        {
            string key;
            // The four board-decoration images have no colour and are keyed by their enum text
            // alone. Every other type needs a colour and gets an R or B prefix.
            if (aImageType == EBoardImageType.ChuJu || aImageType == EBoardImageType.HaoJu || aImageType == EBoardImageType.XianLing || aImageType == EBoardImageType.XinggeGu)
            {
                key = XEnum.GetText(aImageType);
            }
            else
            {
                // With no colour there is no key, so null is returned and nothing is cached.
                if (aColor == EChessColor.Invalid)
                {
                    return null;
                }
                key = (aColor == EChessColor.Red ? "R" : "B") + XEnum.GetText(aImageType);
            }
            // A null result from SKImage.FromEncodedData is stored as well, so a resource that
            // fails to decode is not loaded again.
            if (!images.ContainsKey(key))
            {
                SKImage? image = SKImage.FromEncodedData(IAssetProvider.GetCurrent().LoadResource(key));
                images.Add(key, image);
            }
            return images[key];
        }

        public SKImage? GetImage(EPieceType aPieceType)
        {
            EBoardImageType imageType;
            // Red and black variants share one image type, and the colour taken from the piece
            // supplies the prefix. For example, Black_Knight becomes Knight with a B prefix.
            // Unlisted piece types return null.
            if (aPieceType == EPieceType.Red_King || aPieceType == EPieceType.Black_King)
            {
                imageType = EBoardImageType.King;
            }
            else if (aPieceType == EPieceType.Red_Advisors || aPieceType == EPieceType.Black_Advisors)
            {
                imageType = EBoardImageType.Advisor;
            }
            else if (aPieceType == EPieceType.Red_Bishop || aPieceType == EPieceType.Black_Bishop)
            {
                imageType = EBoardImageType.Bishop;
            }
            else if (aPieceType == EPieceType.Red_Knight || aPieceType == EPieceType.Black_Knight)
            {
                imageType = EBoardImageType.Knight;
            }
            else if (aPieceType == EPieceType.Red_Rook || aPieceType == EPieceType.Black_Rook)
            {
                imageType = EBoardImageType.Rook;
            }
            else if (aPieceType == EPieceType.Red_Cannon || aPieceType == EPieceType.Black_Cannon)
            {
                imageType = EBoardImageType.Cannon;
            }
            else if (aPieceType == EPieceType.Red_Pawn || aPieceType == EPieceType.Black_Pawn)
            {
                imageType = EBoardImageType.Pawn;
            }
            else
            {
                return null;
            }
            return GetImage(imageType, OpenTools.PieceToPieceColor(aPieceType));
        }
    }
}
