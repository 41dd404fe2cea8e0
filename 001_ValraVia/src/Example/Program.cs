using System;
using System.Composition.Hosting;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ValraVia.Activities.Eft.Gallaria.Processors.Commands;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;

namespace ValraVia.Example
{
    /// <summary>
    /// Composes the EFT command activities the library exports, as a program that uses the library
    /// does, and runs a food-stamp sale, a prepaid card balance and a batch summary, printing each
    /// reply. Usage: ValraVia.Example.exe amount [invoice] [cashier]. The EBT sale restarts NETePay
    /// (the program named by VALRAVIA_NETEPAY_PATH).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            decimal amount;
            if (args.Length == 0 || !decimal.TryParse(args[0], NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
            {
                Console.Error.WriteLine("usage: ValraVia.Example.exe amount [invoice] [cashier]");
                return 1;
            }

            // Under Mono the library's WPF view types do not load; the parts that do are composed.
            Type[] types;
            try
            {
                types = typeof(BaseCommandActivity).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }

            var container = new ContainerConfiguration()
                .WithParts(types.Where(t => t.Namespace == typeof(BaseCommandActivity).Namespace))
                .CreateContainer();
            var commands = container.GetExports<BaseCommandActivity>().ToList();

            var sale = commands.OfType<FoodstampSaleCommandActivity>().Single();
            var balance = commands.OfType<PrePaidBalanceCommandActivity>().Single();
            foreach (var command in new BaseCommandActivity[] { sale, balance })
            {
                command.InvoiceNumber = args.Length > 1 ? args[1] : "1";
                command.CashierId = args.Length > 2 ? args[2] : null;
            }
            sale.Amount = amount;

            try
            {
                Print("Food-stamp sale", sale.Execute());
            }
            catch (ApplicationException e)
            {
                // The EBT commands throw on every reply that is not an approval.
                Console.WriteLine("Food-stamp sale: " + e.Message);
            }

            Print("Prepaid balance", balance.Execute());
            Print("Batch summary", container.GetExports<IResultActivity<GallariaResponse>>().OfType<BatchSummaryCommandActivity>().Single().Execute());
            return 0;
        }

        private static void Print(string name, GallariaResponse reply)
        {
            Console.WriteLine("{0}: {1} {2} (approval {3}, record {4})", name, reply.CmdStatus, reply.TextResponse, reply.ApprovalCode, reply.RecordNumber);
            Console.WriteLine(reply.RawDetailData);
        }
    }
}
