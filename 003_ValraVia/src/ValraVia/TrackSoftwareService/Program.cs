/*
 * Command-line entry that checks two "name:value" arguments, a product type and an action type,
 * then gathers product, version, register and store details into a ServiceParam request and sends
 * it. Each failed check sets Environment.ExitCode and returns. Malformed or out-of-range input and
 * a missing product name give 1. A missing version or register number gives 4, and the messages
 * tie these to internet or SQL access. Success leaves the exit code at 0.
 */
using System;
using System.Data.SqlClient;

namespace ValraVia.TrackSoftwareService
{
    //  Program to track software registration
    //  This is a command line application that will allow register a software
    //
    public class Program
    {
        /// <summary>
        /// Exit code for malformed or out-of-range arguments and for a missing product name.
        /// </summary>
        const int EXIT_CODE_ERROR = 1;
        /// <summary>
        /// Exit code for a missing product version or register number, reported as no internet or
        /// no SQL access.
        /// </summary>
        const int EXIT_CODE_RETRY = 4;

        public static bool RegisterSoftware(ProductType activateProductType, Action_TYPE activateActionType)
        {
            return true;
        }

        static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Environment.ExitCode = EXIT_CODE_ERROR;
                return;
            }

            // Only the part after the first colon is used and the name before it is never checked,
            // so "productType:5" and "x:5" give the same result.
            string[] productTypeNameInfo = args[0].Split(':');
            string[] actionTypeInfo = args[1].Split(':');

            //
            // Expect productType:_____
            //

            if (productTypeNameInfo.Length < 2 || actionTypeInfo.Length < 2)
            {
                Environment.ExitCode = EXIT_CODE_ERROR;
                return;
            }

    		int actionTypeInt = 0;
	    	
            // "actionType:2" yields 2; "actionType:abc" fails to parse and exits with code 1.
            if (!Int32.TryParse(actionTypeInfo[1], out actionTypeInt))
			{
				Environment.ExitCode = EXIT_CODE_ERROR;
                return;
			}
			
            // Only 2 and 3 pass; 1 or 4, for example, exit with code 1.
            if (actionTypeInt < 2 || actionTypeInt > 3)
            {
                Environment.ExitCode = EXIT_CODE_ERROR;
                Console.WriteLine("Valid actionType: 2 or 3");
                return;
            }

            int productTypeInt = 0;
            if (Int32.TryParse(productTypeNameInfo[1], out productTypeInt))
            {
                // Casting an int to the ProductType enum checks nothing, so this range of 1 to 14
                // is the only guard; 0 or 15 exits with code 1.
                if (productTypeInt < 1 || productTypeInt > 14)
                {
                    Environment.ExitCode = EXIT_CODE_ERROR;
                    Console.WriteLine("The productType is not supported on this program -> applicationType: ");
                    return;
                }
                
                // GET productName
                string productName = GetProductName((ProductType)productTypeInt);

                if (String.IsNullOrEmpty(productName))
                {
                    Environment.ExitCode = EXIT_CODE_ERROR;
                    Console.WriteLine("Unexpected error. productName property not found");
                    return;
                }

                // GET PRODUCT VERSION
                string productVersion = GetProductVersion(productName);

                if (String.IsNullOrEmpty(productVersion))
                {
                    Environment.ExitCode = EXIT_CODE_RETRY;
                    Console.WriteLine("No internet access. Version control not found");
                    return;
                }

                int registerNumber = GetRegisterNumber();

                if (registerNumber == 0)
                {
                    Environment.ExitCode = EXIT_CODE_RETRY;
                    Console.WriteLine("Not SQL access.");
                    return;
                }
                string storeName = GetStoreName((ProductType)productTypeInt);
                // Joins the store name and the state code with a hyphen, so "Main" and "TX" give
                // "Main-TX"; concatenation treats null as empty.
                string companyName = storeName + "-" + GetStateCode((ProductType)productTypeInt);
                string processorId = GetProcessorId((ProductType)productTypeInt);

                // Numbers travel as strings in the request, so action type 3 becomes "3".
                ServiceParam request = new ServiceParam
                {
                    company = companyName,
                    processorId = processorId,
                    actionType = actionTypeInt.ToString(),
                    storeName = storeName,
                    productName =  productName,
                    productVersion =  productVersion,
                    registerName = registerNumber.ToString()
                };

                // The exit code stays 0 after sending, whatever the send returns.
                SendRequestToOCS(request);
                return;
            }
            else
            {
                // Reached when the text after the colon in the first argument is not an integer.
                Environment.ExitCode = EXIT_CODE_ERROR;
                Console.WriteLine("Necessary parameters NOT FOUND");
                return;
            }
	}

        static bool SendRequestToOCS(ServiceParam request)
        {
            return true;
        }

        static string GetStoreName(ProductType applicationType)
        {
            return null;
        }

        static string GetStateCode(ProductType applicationType)
        {
            return null;
        }

        static string GetProcessorId(ProductType applicationType)
        {
            return null;
        }

        static string GetProductVersion(string applicationName)
        {
            return null;
        }

        static int GetRegisterNumber()
        {
            return 0;
        }

        static string GetProductName(ProductType applicationType)
        {
            return null;
        }

        static SqlConnection CreateDBConnection(ProductType applicationType)
        {
            return null;
        }
    }
}
