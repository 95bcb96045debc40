/*
 * Forwards four colour operations to an ICalculateColorService obtained from ServiceLocator. Each
 * method sets the caller's identity on the service first and returns the service's result
 * unchanged.
 */
using Selretec.IColorService;
using Selretec.Rest.DTO;

namespace Selretec.ColorProxy
{
    public static class CalculateColorProxy
    {
        public static CalculateColorOutput Calculate(CalculateColorInput calculateColorInput, UserIdentity user)
        {
            // ServiceLocator registers its types as transient, so each call resolves its own
            // instance and the User set next stays on that instance.
            var calculateColorService = (ICalculateColorService)ServiceLocator.GetInstance(typeof(ICalculateColorService));
            calculateColorService.User = user;
            return calculateColorService.Calculate(calculateColorInput);
        }

        public static CalculateColorMultiOutput ReCalculate(CalculateColorMultiInput calculateColorMultiInput, UserIdentity user)
        {
            var calculateColorService = (ICalculateColorService)ServiceLocator.GetInstance(typeof(ICalculateColorService));
            calculateColorService.User = user;
            return calculateColorService.ReCalculate(calculateColorMultiInput);
        }

        public static CalculateColorData CalculateColor(CalculateColorData calculateColorInputData, UserIdentity user)
        {
            var calculateColorService = (ICalculateColorService)ServiceLocator.GetInstance(typeof(ICalculateColorService));
            calculateColorService.User = user;
            return calculateColorService.CalculateColor(calculateColorInputData);
        }

        /// <summary>
        /// This follows the same steps as the other three methods: resolve, set User, call. Only
        /// the service operation differs.
        /// </summary>
        public static CalculateColorData InvertCalculateColor(CalculateColorData calculateColorInputData, UserIdentity user)
        {
            var calculateColorService = (ICalculateColorService)ServiceLocator.GetInstance(typeof(ICalculateColorService));
            calculateColorService.User = user;
            return calculateColorService.InvertCalculateColor(calculateColorInputData);
        }
    }
}
