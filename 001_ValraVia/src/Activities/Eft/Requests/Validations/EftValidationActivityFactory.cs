/*
 * Maps each payment type to a delegate that builds its request validation activity and hands it
 * the validation request. Create looks the type up in a static dictionary and invokes the matching
 * delegate, so each call yields a new instance. Callers get null for cash, for cheque and for any
 * type not in the map, so they must check the result before calling Execute.
 */
namespace ValraVia.Activities.Eft.Requests.Validations
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using ValraVia.Activities.Support;
    using ValraVia.Activities.Support.DTO.Eft;
    using ValraVia.Data.Enums;

    public static class EftValidationActivityFactory
    {
        /// <summary>
        /// Built once when the class is initialised. Credit and debit share SaleValidationActivity.
        /// </summary>
        private static Dictionary<PaymentType,
                Func<EftRequestValidation, IEftRequestValidationActivity>> _requestMap =
            new Dictionary<PaymentType, Func<EftRequestValidation, IEftRequestValidationActivity>>
            {
                {PaymentType.Cash, request => null},
                {PaymentType.Cheque, request => null},
                {PaymentType.Credit, request => new SaleValidationActivity {EftValidationActivityRequest = request}},
                {PaymentType.Debit, request => new SaleValidationActivity {EftValidationActivityRequest = request}},
                {
                    PaymentType.DependentReturn,
                    request => new DependentReturnValidationActivity {EftValidationActivityRequest = request}
                },
                {
                    PaymentType.IndependentReturn,
                    request => new IndependentReturnValidationActivity {EftValidationActivityRequest = request}
                },
                {PaymentType.Void, request => new VoidValidationActivity {EftValidationActivityRequest = request}},
                {PaymentType.Null, request => new DefaultValidationActivity {EftValidationActivityRequest = request}}
            };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEftRequestValidationActivity Create(PaymentType paymentType,
            EftRequestValidation eftValidationActivityRequest)
        {
            // Example: Create(PaymentType.Debit, v) returns a new SaleValidationActivity whose
            // EftValidationActivityRequest is v.
            return _requestMap.ContainsKey(paymentType)
                ? _requestMap[paymentType](eftValidationActivityRequest)
                : null;
        }
    }
}
