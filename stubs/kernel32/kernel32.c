/* Stand-in for the two Kernel32.dll console calls that Program.Main makes (AttachConsole,
   AllocConsole). Mono has no console to attach: the process already writes to the caller's
   terminal, so both simply report success. Mapped by App.config's dllmap on non-Windows systems. */
int AttachConsole(int pid) { (void)pid; return 1; }
int AllocConsole(void) { return 1; }
