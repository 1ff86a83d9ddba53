/*
 * Lists 24 barcode symbologies with implicit values from 0 upward; default(BarcodeType) is Code25,
 * value 0.
 */
namespace OblaLio.Api.V13;

public enum BarcodeType
{
	Code25,
	Code25Interleaved,
	Code39,
	Codabar2,
	Code93,
	Code11,
	Code128A,
	Code128B,
	Code128C,
	Ean8,
	Ean13,
	Ean14,
	Ean128,
	UpcA,
	UpcE,
	Isbn,
	Ismn,
	Issn,
	Logmars,
	Vin,
	DataMatrix,
	Pdf417,
	QRCode,
	Aztec
}
