/* Stand-in for Datacap's NETePay program, the local payment server the EFT commands restart.
   It only stays running, under the process name NETePay, until it is killed.
   Build: gcc -o NETePay NETePay.c */
#include <unistd.h>

int main(void)
{
    for (;;) pause();
    return 0;
}
