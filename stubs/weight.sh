#!/bin/sh
# Stand-in for the scale program (WeightExe, a device reader): it writes the weight on the scale in
# grams, SCALE_WEIGHT (1250 when unset), into the weight file, WEIGHT_FILE (/tmp/shops-weight.txt
# when unset), which is the program's WeightFile setting.
printf '%s\n' "${SCALE_WEIGHT:-1250}" > "${WEIGHT_FILE:-/tmp/shops-weight.txt}"
