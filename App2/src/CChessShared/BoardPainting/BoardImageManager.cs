/*
 * Loads and caches SkiaSharp images for board decorations and pieces, keyed by a string built from
 * the image type. The four numeral types use the enum text alone. Every other type needs a side
 * colour, gets an "R" or "B" prefix, and returns null if no colour is given. Bytes come from
 * IResourceProvider.Instance on the first request for a key and are decoded once; later requests
 * get the same SKImage object. The piece overload maps each red/black pair to a shared image type
 * and then calls the first overload with the piece's colour.
 */
using CChessOpen;
using CChessShared.ClientCore;
using SkiaSharp;
using XFoundationOpen;

namespace CChessShared.BoardPainting
{
    internal class BoardImageManager
    {
        public static readonly BoardImageManager Instance = new BoardImageManager();

        private Dictionary<string, SKImage> cachedImages = new Dictionary<string, SKImage>();

        public SKImage? GetImage(EBoardImageType imageType, EChessColor pColor = EChessColor.NotSet)
        {
            string imageKey;
            if (imageType is EBoardImageType.One or EBoardImageType.Two or EBoardImageType.Three or EBoardImageType.Four)
            {
                imageKey = XEnum.GetText(imageType);
            }
            else
            {
                if (pColor == EChessColor.NotSet)
                    return null;
                // Any colour other than RED gets "B"; for example, a black horse becomes "B"
                // followed by the enum text of Horse.
                imageKey = (pColor == EChessColor.RED ? "R" : "B") + XEnum.GetText(imageType);
            }

            if (!cachedImages.ContainsKey(imageKey))
            {
                var content = IResourceProvider.Instance.GetImageContent(imageKey);
                var imageData = SKImage.FromEncodedData(content);
                // If decoding fails, a null result is stored too, so later requests for that key
                // return null without loading again.
                cachedImages.Add(imageKey, imageData);
            }

            return cachedImages[imageKey];
        }

        public SKImage? GetImage(EPieceType pieceType)
        {
            EBoardImageType imageType;

            if (pieceType == EPieceType.RedSoldier || pieceType == EPieceType.BlackSoldier)
                imageType = EBoardImageType.Pawn;
            else if (pieceType == EPieceType.RedVehicle || pieceType == EPieceType.BlackVehicle)
                imageType = EBoardImageType.Vehicle;
            else if (pieceType == EPieceType.RedHorse || pieceType == EPieceType.BlackHorse)
                imageType = EBoardImageType.Horse;
            else if (pieceType == EPieceType.RedElephant || pieceType == EPieceType.BlackElephant)
                imageType = EBoardImageType.Bishop;
            else if (pieceType == EPieceType.RedGuard || pieceType == EPieceType.BlackGuard)
                imageType = EBoardImageType.Advisor;
            else if (pieceType == EPieceType.RedKing || pieceType == EPieceType.BlackKing)
                imageType = EBoardImageType.Emperor;
            else if (pieceType == EPieceType.RedCannon || pieceType == EPieceType.BlackCannon)
                imageType = EBoardImageType.Cannon;
            else
                return null;

            return GetImage(imageType, OpenTools.PieceToPieceColor(pieceType));
        }
    }
}
