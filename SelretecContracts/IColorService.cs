/*
 * Colour-calculation contract for a user. It offers a single calculation, a multi-input
 * recalculation, and forward and inverse calculation on CalculateColorData, which is both their
 * input and output type.
 */
namespace Selretec.IColorService
{
    using Selretec.Rest.DTO;

    public interface ICalculateColorService
    {
        UserIdentity User { get; set; }
        CalculateColorOutput Calculate(CalculateColorInput calculateColorInput);
        CalculateColorMultiOutput ReCalculate(CalculateColorMultiInput calculateColorMultiInput);
        CalculateColorData CalculateColor(CalculateColorData calculateColorInputData);
        CalculateColorData InvertCalculateColor(CalculateColorData calculateColorInputData);
    }
}
