/* Stand-in for the maker's native MSZDLL.dll (not to be had): BuildNewMSZ writes the target parts file
   from the arguments it is handed. Built by 054's project as libMSZDLL.so beside MSZ000DD.exe, where Mono
   finds it under the DllImport name "MSZDLL.dll". */
#include <stdio.h>

int BuildNewMSZ(int handle, const char *mszFile, const char *projectDir, const char *dataDir,
                const char *firma, const char *gewerk, const char *landNorm, const char *targetFile)
{
	FILE *target = fopen(targetFile, "w");
	if (target == NULL)
		return 1;
	fprintf(target, "Projekt=%s\nProjektverzeichnis=%s\nDatenverzeichnis=%s\nFirma=%s\nGewerk=%s\nLandNorm=%s\n",
	        mszFile, projectDir, dataDir, firma, gewerk, landNorm);
	return fclose(target) == 0 ? 0 : 1;
}
